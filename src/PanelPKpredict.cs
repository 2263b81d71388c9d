using UnityEngine;

/// <summary>
/// The forecast before a fight: the opponent, and what a win or a loss brings. Its fight button
/// sends the fight with the player and the item of the PK list.
/// </summary>
public class PanelPKpredict : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelWin;
	public UILabel labelLose;

	public void SetupPanel(RTPPreFightResult preFightResult)
	{
		StringTableData table = Main.gGlobal.gCSVManager.m_stringTableData;
		labelName.text = string.Format(table.Get("MSG_PK_PREDICT_NAME"), preFightResult.name, preFightResult.renown);
		labelWin.text = string.Format(table.Get("MSG_PK_PREDICT_WIN"), preFightResult.winExp, preFightResult.winMoney, preFightResult.winRenown);
		labelLose.text = string.Format(table.Get("MSG_PK_PREDICT_LOSE"), preFightResult.loseExp, preFightResult.loseMoney, preFightResult.loseRenown);
	}

	public void ShowPanel()
	{
		gameObject.SetActive(true);
	}

	// The fight button's message.
	public void Fight()
	{
		HidePanel();
		Main.ShowWaitingPanel(5);
		Main.gPlayer.DoFight(Main.gUIManager.panelPKList.targetUID, Main.gUIManager.panelPKList.itemID);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
