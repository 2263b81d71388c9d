using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The players the server offers to fight, one line each (name, level, renown). The list is asked
/// for when the panel first opens.
/// </summary>
public class PanelPKMenu : MonoBehaviour
{
	public UILabel labelList;

	void Start()
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.PKListRequest();
	}

	public void InitMenu(NetGroup players)
	{
		string lines = string.Empty;
		for (int i = 0; i < players.GetCount(); ++i)
		{
			RTPFriend player = (RTPFriend)players.GetChild(i);
			lines += (i > 0 ? "\n" : string.Empty) + string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PK_LIST_ROW"), player.nickName, player.LV, player.renown);
		}
		labelList.text = lines;
	}
}
