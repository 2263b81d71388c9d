using UnityEngine;

/// <summary>
/// One row of the friend list: the friend's name and level; a tap opens the friend's detail.
/// </summary>
public class OneFriendInfo : MonoBehaviour
{
	public RTPFriend data;
	public UILabel labelName;
	public UILabel labelLevel;

	public static OneFriendInfo CreateInfo(GameObject parentGrid)
	{
		GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneFriendInfo"), Vector3.zero, Quaternion.identity);
		row.transform.parent = parentGrid.transform;
		return row.GetComponent<OneFriendInfo>();
	}

	public void InitWithData(RTPFriend friend)
	{
		UpdateFriendData(friend);
	}

	public void UpdateFriendData(RTPFriend friend)
	{
		data = friend;
		labelName.text = friend.nickName;
		labelLevel.text = friend.LV.ToString();
		// Named after the friend, so a tap can name the row.
		gameObject.name = "friend" + friend.UID;
	}

	// A tap on the row opens the friend's detail.
	void OnClick()
	{
		Main.gUIManager.panelFriendDetail.ShowDetail(data);
	}
}
