using UnityEngine;

/// <summary>
/// The share box after a star-up (reward 4) or an awake (reward 5): the text to share and what
/// sharing gives. Share asks the server for the reward (CB_ShareReward tells the result).
/// </summary>
public class PanelShare : MonoBehaviour
{
	public int rewardID;
	public UILabel labelText;
	public UILabel labelReward;
	public UILabel labelShareButton;

	static RTPShareRewardData s_ShareRewardData;

	void OnEnable()
	{
		if (s_ShareRewardData == null)
			s_ShareRewardData = new RTPShareRewardData("RTPShareReward");
		RTPShareRewardCSV reward = s_ShareRewardData.GetDayShareReward(rewardID);
		labelText.text = reward != null ? reward.ShareRewardDefaultText : string.Empty;
		labelReward.text = reward != null ? reward.ShareRewardText : string.Empty;
		labelShareButton.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SHARE_BUTTON");
	}

	// The share button.
	public void Share()
	{
		Main.gPlayer.GetShareReward(rewardID);
		gameObject.SetActive(false);
	}

	// The close button.
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
