using UnityEngine;

/// <summary>
/// The bar above the main panels: the player's name, level, coins, gems, food and command points.
/// </summary>
public class PanelUpperInfo : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMoney;
	public UILabel labelGem;
	public UILabel labelFood;
	public UILabel labelCommand;

	void OnEnable()
	{
		RefreshMenu();
	}

	public void RefreshMenu()
	{
		RTPAccount account = Main.gPlayer.gAccount;
		if (account == null)
			return;
		StringTableData table = Main.gGlobal.gCSVManager.m_stringTableData;
		labelName.text = account.nickName;
		labelLevel.text = string.Format(table.Get("MSG_UPPER_INFO_LEVEL"), account.LV);
		labelMoney.text = table.Get("MSG_PLAYER_DETAIL_COIN_HEADER") + " " + account.money;
		labelGem.text = table.Get("MSG_PLAYER_DETAIL_GEM_HEADER") + " " + account.gem;
		labelFood.text = table.Get("MSG_PLAYER_DETAIL_FOOD_HEADER") + " " + account.actionPointFood + "/" + account.maxActionPointFood;
		labelCommand.text = table.Get("MSG_PLAYER_DETAIL_COMMAND_HEADER") + " " + account.actionPointCommand + "/" + account.maxActionPointCommand;
	}
}
