using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The pop-up listing guilds to apply to, ten a page.
/// </summary>
public class PanelGuildList : MonoBehaviour
{
	public UIGrid grid;
	public UILabel labelPageNum;

	public void SetupList(uint iRank, uint iTotalSize, NetGroup guildGrp, uint iCurApplyUID)
	{
		Main.HideWaitingPanel();
		SetupRows(grid, guildGrp);
		labelPageNum.text = Mathf.CeilToInt(iRank / 10f) + "/" + Mathf.CeilToInt(iTotalSize / 10f);
	}

	// One OneGuildRanking row a guild of the group, in place of the grid's rows.
	public static void SetupRows(UIGrid grid, NetGroup guildGrp)
	{
		PanelGuild.ClearRows(grid);
		for (int i = 0; i < guildGrp.GetCount(); i++)
		{
			RTPGuild guild = (RTPGuild)guildGrp.GetChild(i);
			OneGuildRanking.Create(grid.gameObject).SetupRanking(guild.UID, guild.rank, guild.name, guild.level, guild.memberSize, guild.memberMaxSize);
		}
		grid.Reposition();
	}
}
