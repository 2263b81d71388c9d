using UnityEngine;

public class PanelPKResult : MonoBehaviour
{
	public void SetupResult(byte iBattleType, bool bIsWin, uint iMoneyChange, string strEnemyName, uint iRewardItemID, uint renown, uint exp, bool canFightAgain)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void ShowPanel()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
