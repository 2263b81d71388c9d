using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bar above the main panels: the player's name, level, coins, gems, food and command points, and the
/// marquee of the server's messages.
/// </summary>
public class PanelUpperInfo : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMoney;
	public UILabel labelGem;
	public UILabel labelFood;
	public UILabel labelCommand;
	public UILabel labelHorseLight;

	// Seconds each marquee message stays on the bar.
	const float MESSAGE_SECONDS = 5f;
	float m_NextMessageTime;
	int m_LoopIndex;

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

	// The marquee: each once-message of CB_ReciveMessage once, ahead of the loop messages, which show in turn.
	void Update()
	{
		if (Time.time < m_NextMessageTime)
			return;
		List<string> once = Main.gGlobal.horseLightMsgList;
		List<string> loop = Main.gGlobal.horseLightMsgListLoop;
		if (once.Count > 0)
		{
			labelHorseLight.text = once[0];
			once.RemoveAt(0);
		}
		else if (loop.Count > 0)
			labelHorseLight.text = loop[m_LoopIndex++ % loop.Count];
		else
		{
			labelHorseLight.text = "";
			return;
		}
		m_NextMessageTime = Time.time + MESSAGE_SECONDS;
	}
}
