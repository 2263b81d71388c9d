using UnityEngine;

/// <summary>
/// The "new card" pop-up: the name of each partner or item card got, one a line, until a tap
/// closes it.
/// </summary>
public class PanelPopupCardGetAnim : MonoBehaviour
{
	public UILabel labelCards;

	// A partner id > 0 names a partner card, else itemID names an item card.
	public void Add(uint partnerID, uint itemID)
	{
		string name;
		if (partnerID > 0)
		{
			RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(partnerID);
			name = partner != null ? partner.Char_Name : partnerID.ToString();
		}
		else
		{
			RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(itemID);
			name = item != null ? item.Name : itemID.ToString();
		}
		labelCards.text = (string.IsNullOrEmpty(labelCards.text) ? "" : labelCards.text + "\n") + name;
	}

	void OnClick()
	{
		labelCards.text = string.Empty;
		gameObject.SetActive(false);
	}
}
