using UnityEngine;

/// <summary>
/// A partner card's info, opened by a tap in the card storage: the card as its syncs leave it (its
/// lock button is the card's Lock). A tap closes it.
/// </summary>
public class PanelPartnerDetail : MonoBehaviour
{
	public SingleCard card;

	public void Show(RTPPartner partner)
	{
		gameObject.SetActive(true);
		card.UpdateInfo(partner);
	}

	void Update()
	{
		card.needUpdate = true;
	}

	void OnClick()
	{
		gameObject.SetActive(false);
	}
}
