using UnityEngine;
using Dradenia.Network;

public class PanelGuildList : MonoBehaviour
{
	public void SetupList(uint iRank, uint iTotalSize, NetGroup guildGrp, uint iCurApplyUID)
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
