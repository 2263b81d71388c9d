using UnityEngine;

/// <summary>
/// One friend opened from the friend list: name, level, renown and guild, with fight and delete buttons.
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

	// The fight button: a duel with the friend; the battle's replay and CB_PKBattleResult follow.
	void FriendFight()
	{
		Main.gPlayer.DoFriendFight(data.UID);
		Main.ShowWaitingPanel(5, string.Empty);
		gameObject.SetActive(false);
	}

	// The delete button; CB_DeleteFriend drops the friend from the list.
	void DeleteFriend()
	{
		Main.gPlayer.DeleteFriend(data.UID);
		Main.ShowWaitingPanel(5, string.Empty);
		gameObject.SetActive(false);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
