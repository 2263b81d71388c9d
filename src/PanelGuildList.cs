using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The pop-up listing guilds to apply to, ten a page, found by name.
/// </summary>
public class PanelGuildList : MonoBehaviour
{
	public UIGrid grid;
	public UILabel labelPageNum;
	public UIInput inputGuildSearch;

	void OnEnable()
	{
		Search();
	}

	// The search button: the first page of the guilds whose name holds the text typed in.
	public void Search()
	{
		Main.gPlayer.GuildSearch(1, inputGuildSearch.text);
		Main.ShowWaitingPanel(5);
	}

	public void SetupList(uint iRank, uint iTotalSize, NetGroup guildGrp, uint iCurApplyUID)
	{
		Main.HideWaitingPanel();
		SetupRows(grid, guildGrp);
		// Each row, named after its guild, opens that guild's intro.
		for (int i = 0; i < guildGrp.GetCount(); i++)
		{
			OneGuildRanking row = grid.transform.GetChild(i).GetComponent<OneGuildRanking>();
			row.guild = (RTPGuild)guildGrp.GetChild(i);
			row.name = "guild" + row.guild.UID;
		}
		labelPageNum.text = Mathf.CeilToInt(iRank / 10f) + "/" + Mathf.CeilToInt(iTotalSize / 10f);
	}

	// The close button; once closed, search replies fill the ranking page only.
	public void HidePanel()
	{
		gameObject.SetActive(false);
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
