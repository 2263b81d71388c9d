using UnityEngine;

/// <summary>
/// A new player's name screen: one button a start character the server offers; a tap picks it and
/// opens the name pop-up, whose confirm sends the typed name and the picked partner. A refused name
/// opens the pop-up again (Player.CB_ChangeName); CB_GetStartCharacter closes the screen.
/// </summary>
public class PanelChangeName : MonoBehaviour
{
	public GameObject panelChangeNamePopUp;
	public UIInput inputName;
	public GOButton buttonConfirm;
	uint m_PartnerID;

	void Awake()
	{
		buttonConfirm.onButtonClick = OnConfirm;
	}

	// An empty name field, the pop-up closed.
	public void InitMenu()
	{
		inputName.text = string.Empty;
		panelChangeNamePopUp.SetActive(false);
	}

	// The starting partners the server offers (Main.gGlobal.partnerList): a button "partner" + id each,
	// labelled with the partner's name.
	public void InitPartnerInfo()
	{
		foreach (uint partnerID in Main.gGlobal.partnerList)
		{
			if (transform.Find("partner" + partnerID) != null)
				continue;
			GameObject choice = new GameObject("partner" + partnerID);
			choice.transform.parent = transform;
			RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(partnerID);
			choice.AddComponent<UILabel>().text = partner != null ? partner.Char_Name : partnerID.ToString();
			uint chosen = partnerID;
			choice.AddComponent<GOButton>().onButtonClick = () => ChoosePartner(chosen);
		}
	}

	void ChoosePartner(uint partnerID)
	{
		m_PartnerID = partnerID;
		panelChangeNamePopUp.SetActive(true);
	}

	void OnConfirm()
	{
		panelChangeNamePopUp.SetActive(false);
		Main.ShowWaitingPanel(5);
		Main.gPlayer.ChangeName(inputName.text, 0);
		Main.gPlayer.GetStartCharacter(m_PartnerID);
	}
}
