using UnityEngine;

public class PanelDayLogin : MonoBehaviour
{
	public void SetData(ushort rewardID, uint rewardPartnerID, uint rewardItemID)
	{
		// TODO: The example and the main menu: UIManager.InitMenu on a running client
	}
}
