using UnityEngine;

/// <summary>
/// The end of a fight: won or lost against whom, what it brought, and whether the player may
/// fight again.
/// </summary>
public class PanelPKResult : MonoBehaviour
{
	public UILabel labelResult;
	public UILabel labelReward;
	public GameObject buttonFightAgain;

	public void SetupResult(byte iBattleType, bool bIsWin, uint iMoneyChange, string strEnemyName, uint iRewardItemID, uint renown, uint exp, bool canFightAgain)
	{
		StringTableData table = Main.gGlobal.gCSVManager.m_stringTableData;
		labelResult.text = string.Format(table.Get(bIsWin ? "MSG_PK_RESULT_WIN" : "MSG_PK_RESULT_LOSE"), strEnemyName);
		RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(iRewardItemID);
		labelReward.text = string.Format(table.Get(bIsWin ? "MSG_PK_RESULT_REWARD" : "MSG_PK_RESULT_REWARD_LOSE"), exp, iMoneyChange, renown) + (item != null ? " + " + item.Name : string.Empty);
		buttonFightAgain.SetActive(canFightAgain);
	}

	public void ShowPanel()
	{
		gameObject.SetActive(true);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
