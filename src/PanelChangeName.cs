using UnityEngine;

public class PanelChangeName : MonoBehaviour
{
	public GameObject panelChangeNamePopUp;
	public UIInput inputName;
	public UILabel labelPartners;

	// An empty name field, the pop-up closed.
	public void InitMenu()
	{
		inputName.text = string.Empty;
		panelChangeNamePopUp.SetActive(false);
	}

	// The starting partners the server offers (Main.gGlobal.partnerList).
	public void InitPartnerInfo()
	{
		string names = string.Empty;
		foreach (uint partnerID in Main.gGlobal.partnerList)
		{
			RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(partnerID);
			names += (names.Length > 0 ? " / " : string.Empty) + (partner != null ? partner.Char_Name : partnerID.ToString());
		}
		labelPartners.text = names;
	}
}
