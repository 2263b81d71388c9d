using UnityEngine;

public class PanelBattleLoadingAni : MonoBehaviour
{
	public Animation loadingAni;

	public void SetPartnerPic(string leftPicID, string rightPicID)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
