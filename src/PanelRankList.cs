using UnityEngine;
using Dradenia.Network;

public class PanelRankList : MonoBehaviour
{
	public void SetupList(byte iType, uint iCurRanking, uint iLastUpdateTime, uint iRanking, uint iTotalSize, NetGroup rankGroup)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
