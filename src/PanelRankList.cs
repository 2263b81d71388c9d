using UnityEngine;
using Dradenia.Network;

/// <summary>
/// A page of the ranking: the player's own place, then one line a player from rank iRanking on.
/// Opening it asks for the level ranking from its first rank.
/// </summary>
public class PanelRankList : MonoBehaviour
{
	// The ranking table's first type (RTPRanking): by level.
	const byte RANKING_TYPE_LEVEL = 0;

	public UILabel labelMyRank;
	public UILabel labelList;

	void OnEnable()
	{
		Main.gPlayer.GetRankingList(RANKING_TYPE_LEVEL, 1);
	}

	public void SetupList(byte iType, uint iCurRanking, uint iLastUpdateTime, uint iRanking, uint iTotalSize, NetGroup rankGroup)
	{
		StringTableData table = Main.gGlobal.gCSVManager.m_stringTableData;
		labelMyRank.text = string.Format(table.Get("MSG_RANK_MINE"), iCurRanking, iTotalSize);
		string lines = string.Empty;
		for (int i = 0; i < rankGroup.GetCount(); ++i)
		{
			RTPFriend player = (RTPFriend)rankGroup.GetChild(i);
			lines += (i > 0 ? "\n" : string.Empty) + (iRanking + i) + ". " + string.Format(table.Get("MSG_PK_LIST_ROW"), player.nickName, player.LV, player.renown);
		}
		labelList.text = lines;
	}
}
