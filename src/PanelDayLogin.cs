using UnityEngine;

/// <summary>
/// The daily login reward: the name of the partner or item the player got today.
/// </summary>
public class PanelDayLogin : MonoBehaviour
{
	public UILabel labelReward;

	public void SetData(ushort rewardID, uint rewardPartnerID, uint rewardItemID)
	{
		if (rewardPartnerID > 0)
		{
			RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(rewardPartnerID);
			labelReward.text = partner != null ? partner.Char_Name : rewardPartnerID.ToString();
		}
		else
		{
			RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(rewardItemID);
			labelReward.text = item != null ? item.Name : rewardItemID.ToString();
		}
	}

	// A tap anywhere on the panel closes it.
	void OnClick()
	{
		gameObject.SetActive(false);
	}
}
