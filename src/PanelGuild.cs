using UnityEngine;
using Dradenia.Network;
using System.Collections.Generic;

/// <summary>
/// The guild screen: the guild's details, its member, history, board, applicant, store and
/// battle-history lists (one label row a record, named after its id), and the mission and
/// ranking pages.
/// </summary>
public class PanelGuild : MonoBehaviour
{
	public PageGuildMission pageMission;
	public PageGuildRank pageRank;
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMemberNum;
	public UILabel labelInfo;
	public UILabel labelAnnouncement;
	public UILabel labelLeader;
	public UILabel labelAssistant;
	public UIGrid memberGrid;
	public UIGrid historyGrid;
	public UIGrid bbsGrid;
	public UIGrid applyGrid;
	public UIGrid storeGrid;
	public UIGrid battleHistoryGrid;

	public void InitPanel()
	{
		RTPGuild guild = Main.gPlayer.gGuild;
		labelName.text = guild.name;
		labelLevel.text = guild.level.ToString();
		labelMemberNum.text = guild.memberSize + "/" + guild.memberMaxSize;
		labelInfo.text = guild.info;
		labelAnnouncement.text = guild.announcement;
		labelLeader.text = guild.leaderName;
		labelAssistant.text = guild.assistantName;
	}

	public void GuildLeaderUpdate(string leaderName)
	{
		labelLeader.text = leaderName;
	}

	public void GuildAssistantUpdate(string assistantName)
	{
		labelAssistant.text = assistantName;
	}

	public void GuildAddMember(RTPGuildMember member)
	{
		SetRow(memberGrid, member.memberUID, MemberText(member));
		memberGrid.Reposition();
	}

	public void GuildDeleteMember(uint memberUID)
	{
		RemoveRow(memberGrid, memberUID);
	}

	public void SetupGuildMemberList()
	{
		ClearRows(memberGrid);
		foreach (RTPGuildMember member in Main.gPlayer.sGuildMemberMap.Values)
			SetRow(memberGrid, member.memberUID, MemberText(member));
		memberGrid.Reposition();
	}

	public void GuildMissionCancel()
	{
		pageMission.curMissionID = 0;
	}

	public void GuildMissionRewardReceive(uint guildExp, uint bonusGuildExp, uint partnerID, uint itemID, byte rewardType)
	{
		// Player shows the reward itself; the page's mission is over.
		pageMission.curMissionID = 0;
	}

	public void GuildSearchResult(uint iRank, uint iTotalSize, NetGroup guildGrp)
	{
		pageRank.SetupRanking(iRank, iTotalSize, guildGrp);
	}

	public void GuildApplyReply(byte iResult)
	{
		Main.HideWaitingPanel();
		Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get(iResult == 0 ? "MSG_GUILD_APPLY_SUCCESS" : "MSG_GUILD_ACTION_ERROR_1"));
	}

	public void GuildHistoryUpdate(uint iLastMsgNo, NetGroup histGrp)
	{
		// The entries follow those already shown (up to iLastMsgNo), so they are added below them.
		for (int i = 0; i < histGrp.GetCount(); i++)
			SetRow(historyGrid, (uint)historyGrid.transform.childCount, ((RTPGuildHistory)histGrp.GetChild(i)).msg);
		historyGrid.Reposition();
	}

	public void GuildRemoveApplicant(uint targetID)
	{
		RemoveRow(applyGrid, targetID);
	}

	public void GuildBBSUpdate(byte iType, List<uint> timeVec, List<string> nameVec, List<string> msgVec)
	{
		// Type 0 is the whole board; any other type adds new posts to it.
		if (iType == 0)
			ClearRows(bbsGrid);
		for (int i = 0; i < msgVec.Count; i++)
			SetRow(bbsGrid, (uint)bbsGrid.transform.childCount, nameVec[i] + ": " + msgVec[i]);
		bbsGrid.Reposition();
	}

	public void GuildUpdateStoreItem(uint itemID, uint coolDown)
	{
		SetRow(storeGrid, itemID, coolDown.ToString());
		storeGrid.Reposition();
	}

	public void GuildApplyListUpdate(NetGroup applyGrp)
	{
		ClearRows(applyGrid);
		for (int i = 0; i < applyGrp.GetCount(); i++)
		{
			RTPGuildInvite apply = (RTPGuildInvite)applyGrp.GetChild(i);
			SetRow(applyGrid, apply.memberUID, apply.nickName + " " + apply.LV + " " + apply.msg);
		}
		applyGrid.Reposition();
	}

	public void GuildBattleHistoryUpdate(NetGroup battleHistoryGrp)
	{
		ClearRows(battleHistoryGrid);
		for (int i = 0; i < battleHistoryGrp.GetCount(); i++)
		{
			RTPGuildBattleRecord record = (RTPGuildBattleRecord)battleHistoryGrp.GetChild(i);
			SetRow(battleHistoryGrid, record.UID, record.otherGuildName + " " + record.attackerMark + ":" + record.defenderMark);
		}
		battleHistoryGrid.Reposition();
	}

	public static string MemberText(RTPGuildMember member)
	{
		return member.nickName + " " + member.LV + " " + member.resource;
	}

	// The row named after id shows text; it is made when the grid has none.
	public static void SetRow(UIGrid grid, uint id, string text)
	{
		Transform row = grid.transform.Find(id.ToString());
		if (row == null)
		{
			row = new GameObject(id.ToString()).transform;
			row.parent = grid.transform;
			row.gameObject.AddComponent<UILabel>();
		}
		row.GetComponent<UILabel>().text = text;
	}

	public static void RemoveRow(UIGrid grid, uint id)
	{
		Transform row = grid.transform.Find(id.ToString());
		if (row != null)
		{
			row.parent = null;
			Destroy(row.gameObject);
		}
		grid.Reposition();
	}

	public static void ClearRows(UIGrid grid)
	{
		Common.DestroyChildren(grid.transform);
		grid.transform.DetachChildren();
	}
}
