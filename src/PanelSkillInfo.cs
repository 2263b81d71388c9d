using UnityEngine;

public class PanelSkillInfo : MonoBehaviour
{
	public void InitPanel()
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void SetSkillInfo(RTPPartnerCSV partnerCsv)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}
}
