using UnityEngine;
using Dradenia.Network;
using System.Collections.Generic;

/// <summary>
/// The guild screen: the guild's details, its member, history, board, applicant, store and
/// battle-history lists (one label row a record, named after its id), and the mission and
/// ranking pages. Without a guild it shows the no-guild part (create or find a guild) instead.
/// </summary>
public class PanelGuild : MonoBehaviour
{
	// GuildMemberFunction's actions.
	public const byte MEMBER_REFUSE = 0, MEMBER_ACCEPT = 1, MEMBER_KICK = 2, MEMBER_LEAVE = 3;

	public GameObject guildGO;
	public GameObject noGuildGO;
	public UILabel labelNoGuild;
	public UIInput inputGuildChat;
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

	// The member row tapped last, for PromoteMember and KickMember.
	uint m_SelectedMember;

	void OnEnable()
	{
		InitPanel();
		if (Main.gPlayer.gGuild == null)
			return;
		SetupGuildMemberList();
		GetApplyList();
		GetHistory();
	}

	void Update()
	{
		// CB_SynNoGuild keeps the guild until this screen shows the player is out of it.
		if (Main.isNoGuildPopupWait)
		{
			Main.isNoGuildPopupWait = false;
			Main.gPlayer.gGuild = null;
			Main.gPlayer.guildPost = 0;
			Main.gPlayer.sGuildMemberMap.Clear();
			foreach (UIGrid grid in new UIGrid[] { memberGrid, historyGrid, bbsGrid, applyGrid })
				ClearRows(grid);
			InitPanel();
			Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_LEFT"));
		}
	}

	public void InitPanel()
	{
		RTPGuild guild = Main.gPlayer.gGuild;
		guildGO.SetActive(guild != null);
		noGuildGO.SetActive(guild == null);
		labelNoGuild.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GUILD_NO_GUILD");
		if (guild == null)
			return;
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
		AddMemberRow(member);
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
			AddMemberRow(member);
		memberGrid.Reposition();
	}

	// A tap on a member's row selects the member.
	void AddMemberRow(RTPGuildMember member)
	{
		uint uid = member.memberUID;
		SetRow(memberGrid, uid, MemberText(member)).onButtonClick = () => m_SelectedMember = uid;
	}

	// The buttons of the no-guild part and of the guild's notices.
	public void OpenCreate()
	{
		Main.gUIManager.panelGuildCreateGO.SetActive(true);
	}

	public void OpenGuildList()
	{
		Main.gUIManager.panelGuildListGO.SetActive(true);
	}

	public void OpenModifyAnno()
	{
		Main.gUIManager.panelGuildModifyAnnoGO.SetActive(true);
	}

	public void OpenModifyDesc()
	{
		Main.gUIManager.panelGuildModifyDescGO.SetActive(true);
	}

	// The applicants' tab; CB_GuildGetApplyList fills it.
	public void GetApplyList()
	{
		Main.gPlayer.GuildGetApplyList();
	}

	// The history tab: the entries after those shown.
	public void GetHistory()
	{
		Main.gPlayer.GuildGetHistory((uint)historyGrid.transform.childCount);
	}

	// The board's send button; every online member gets the post (CB_GuildSendChatMsg).
	public void SendChat()
	{
		Main.gPlayer.GuildSendChatMsg(inputGuildChat.text);
		inputGuildChat.text = string.Empty;
	}

	// The selected member goes one post up: member to assistant, assistant to leader.
	public void PromoteMember()
	{
		RTPGuildMember member;
		if (Main.gPlayer.sGuildMemberMap.TryGetValue(m_SelectedMember, out member))
			Main.gPlayer.GuildEditPost(member.memberUID, (byte)(member.post + 1));
	}

	public void KickMember()
	{
		Main.gPlayer.GuildMemberFunction(m_SelectedMember, MEMBER_KICK);
	}

	public void LeaveGuild()
	{
		Main.gPlayer.GuildMemberFunction(Main.gPlayer.gAccount.UID, MEMBER_LEAVE);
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
			// A tap on the row opens the leader's answer to it.
			SetRow(applyGrid, apply.memberUID, apply.nickName + " " + apply.LV + " " + apply.msg).onButtonClick = () => Main.gUIManager.panelGuildJoinRequestPop.ShowApplicant(apply);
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

	// The row named after id shows text; it is made when the grid has none. A tap on the row
	// calls the returned button's onButtonClick.
	public static GOButton SetRow(UIGrid grid, uint id, string text)
	{
		Transform row = grid.transform.Find(id.ToString());
		if (row == null)
		{
			row = new GameObject(id.ToString()).transform;
			row.parent = grid.transform;
			row.gameObject.AddComponent<UILabel>();
			row.gameObject.AddComponent<GOButton>();
		}
		row.GetComponent<UILabel>().text = text;
		return row.GetComponent<GOButton>();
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
