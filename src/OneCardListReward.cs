using UnityEngine;

/// <summary>
/// One card-list reward group in the album: its cards collected, and whether its reward was taken.
/// </summary>
public class OneCardListReward : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelState;
	uint m_GroupID;

	public void SetData(RTPCardListReward reward)
	{
		m_GroupID = reward.cardGroup_id;
		// Named after the group, so a tap can name the row.
		gameObject.name = "cardListReward" + reward.cardGroup_id;
		labelName.text = string.Format(Text("MSG_ALBUM_GROUP"), reward.cardGroup_id, reward.count);
		labelState.text = reward.lastRewardCount > 0 ? Text("MSG_ALBUM_GROUP_CLAIMED") : string.Empty;
	}

	// A tap on the row claims the group's reward.
	void OnClick()
	{
		Main.ShowWaitingPanel(5, string.Empty);
		Main.gPlayer.GetCardListReward(m_GroupID);
	}

	static string Text(string key)
	{
		return Main.gGlobal.gCSVManager.m_stringTableData.Get(key);
	}
}
