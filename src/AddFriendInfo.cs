using UnityEngine;

/// <summary>
/// One row of the player search results: the player's name and level; a tap sends a friend request.
/// </summary>
public class AddFriendInfo : MonoBehaviour
{
	public RTPAccount data;
	public UILabel labelName;
	public UILabel labelLevel;

	public static AddFriendInfo CreateInfo(GameObject parentGrid)
	{
		GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/AddFriendInfo"), Vector3.zero, Quaternion.identity);
		row.transform.parent = parentGrid.transform;
		return row.GetComponent<AddFriendInfo>();
	}

	public void InitWithData(RTPAccount account)
	{
		data = account;
		labelName.text = account.nickName;
		labelLevel.text = account.LV.ToString();
		// Named after the player, so a tap can name the row.
		gameObject.name = "player" + account.UID;
	}

	// A tap on the row asks the player to be friends; CB_SendFriendRequest answers.
	void OnClick()
	{
		Main.gPlayer.SendFriendRequest(data.UID, data.nickName);
		Main.ShowWaitingPanel(5, string.Empty);
	}
}
