using UnityEngine;

public class SingleCard : MonoBehaviour
{
	public RTPPartner partnerInfo;
	public RTPItem ItemInfo;
	public bool needUpdate;
	public UIDragObject dragObject;
	public GameObject singleCardGO;

	public static SingleCard InitMenu(GameObject parent, Vector3 localPos)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
		return null;
	}

	public void showOutlook()
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void SetCheckBoxEnable(bool enable)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void UpdateInfo(RTPPartner partner)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void UpdateInfo(RTPItem item)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void SetInfo(RTPPartnerCSV partnerCsv)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}
}
