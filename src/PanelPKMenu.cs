using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The players the server offers to fight, one row each (name, level, renown); a tap on a row asks
/// for the forecast of a fight with that player. The list is asked for each time the panel opens:
/// the players who hold itemID when a material asked for them, else every player.
/// </summary>
public class PanelPKMenu : MonoBehaviour
{
	public UIGrid gridPlayers;
	// The item the list is for (0 = none), and the player whose forecast was asked for last.
	public uint itemID;
	public uint targetUID;

	void OnEnable()
	{
		Main.ShowWaitingPanel(5);
		if (itemID > 0)
			Main.gPlayer.GetStackItemPlayerList(itemID);
		else
			Main.gPlayer.PKListRequest();
	}

	// Leaving the list ends the search for the item.
	void OnDisable()
	{
		itemID = 0;
	}

	public void InitMenu(NetGroup players)
	{
		GOButton.ClearRows(gridPlayers);
		for (int i = 0; i < players.GetCount(); ++i)
		{
			RTPFriend player = (RTPFriend)players.GetChild(i);
			uint uid = player.UID;
			GOButton.AddRow(gridPlayers, "pk" + uid, string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PK_LIST_ROW"), player.nickName, player.LV, player.renown), () => Forecast(uid));
		}
		gridPlayers.Reposition();
	}

	void Forecast(uint uid)
	{
		targetUID = uid;
		Main.ShowWaitingPanel(5);
		Main.gPlayer.PreFightGetResult(uid, (byte)CommonEnum.BattleType.BATTLE_TYPE_PVP);
	}
}
