using UnityEngine;

/// <summary>
/// One friend opened from the friend list: name, level, renown and guild, with a delete button.
/// </summary>
public class PanelFriendDetail : MonoBehaviour
{
	public RTPFriend data;
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelRenown;
	public UILabel labelGuild;

	public void ShowDetail(RTPFriend friend)
	{
		data = friend;
		labelName.text = friend.nickName;
		labelLevel.text = friend.LV.ToString();
		labelRenown.text = friend.renown.ToString();
		labelGuild.text = friend.guildName;
		gameObject.SetActive(true);
	}

	// The delete button; CB_DeleteFriend drops the friend from the list.
	void DeleteFriend()
	{
		Main.gPlayer.DeleteFriend(data.UID);
		Main.ShowWaitingPanel(5, string.Empty);
		gameObject.SetActive(false);
	}
}
