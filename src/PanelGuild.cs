using UnityEngine;
using Dradenia.Network;
using System.Collections.Generic;

/// <summary>
/// The guild screen: the guild's details, its member, history, board, applicant, store and
/// battle-history lists (one label row a record, named after its id), its buffs, guard posts and
/// the posts of the guild it attacks, and the mission and ranking pages. Without a guild it shows
/// the no-guild part (create or find a guild) instead.
/// </summary>
public class PanelGuild : MonoBehaviour
{
	// GuildMemberFunction's actions.
	public const byte MEMBER_REFUSE = 0, MEMBER_ACCEPT = 1, MEMBER_KICK = 2, MEMBER_LEAVE = 3;
	// The guard posts (RTPGuild's defPost1 to defPost10).
	public const byte GUARD_POSTS = 10;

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
	public UILabel labelExp;
	public UILabel labelBuff;
	public UILabel labelWar;
	public UIGrid buffGrid;
	public UIGrid guardGrid;
	public UIGrid warGrid;

	// The member row tapped last, for PromoteMember, KickMember and FightMember.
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
		// CB_SynNoGuild keeps the guild until this screen shows the player is out of it. Its shop's
		// cool-downs go with it: CB_SynGuildItemList only adds or updates the next guild's rows.
		if (Main.isNoGuildPopupWait)
		{
			Main.isNoGuildPopupWait = false;
			Main.gPlayer.gGuild = null;
			Main.gPlayer.guildPost = 0;
			Main.gPlayer.sGuildMemberMap.Clear();
			Main.gPlayer.sGuildItemHisMap.Clear();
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
		labelExp.text = guild.exp + "/" + guild.nextLVexp;
		RTPBuffCSV buff = Main.gGlobal.gCSVManager.m_rtpBuffData.GetRTPBuffData((int)guild.buffID);
		labelBuff.text = buff == null || guild.effectEndDeltaTime == 0 ? string.Empty : buff.buff_Effect_H + " " + Main.SecondToTimeString(guild.effectEndDeltaTime);
		labelWar.text = guild.defendGuildName;
		SetupStore();
		SetupBuffs();
		SetupWar(guild);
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
		SetupGuards();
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

	// A duel with the selected member (CB_BattleResult, then CB_PKBattleResult).
	public void FightMember()
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.DoGuildMemberFight(m_SelectedMember);
	}

	// A row a shop item: its price in contribution and the time before it can be bought again; a tap
	// buys it (CB_GuildItemBuy).
	void SetupStore()
	{
		foreach (RTPGuildShopCSV item in Main.gGlobal.gCSVManager.m_rtpGuildShopData.m_RTPGuildShopDataMap.Values)
		{
			uint coolDown;
			Main.gPlayer.sGuildItemHisMap.TryGetValue(item.item_id, out coolDown);
			GuildUpdateStoreItem(item.item_id, coolDown);
		}
	}

	void BuyItem(uint itemID)
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.GuildItemBuy(itemID);
	}

	// A row a buff; a tap puts it on the guild.
	void SetupBuffs()
	{
		foreach (RTPBuffCSV buff in Main.gGlobal.gCSVManager.m_rtpBuffData.m_RTPBuffDataMap.Values)
		{
			byte buffType = (byte)buff.buff_id;
			SetRow(buffGrid, buffType, buff.buff_Effect_H).onButtonClick = () => ActivateBuff(buffType);
		}
		buffGrid.Reposition();
	}

	void ActivateBuff(byte buffType)
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.GuildActivateBuff(buffType);
	}

	// The reroll button: another buff in place of the one on.
	public void RerollBuff()
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.GuildRerollBuff();
	}

	// A row a guard post with its guard; a tap opens the members to pick its guard from.
	void SetupGuards()
	{
		for (byte post = 1; post <= GUARD_POSTS; post++)
		{
			string text = post.ToString();
			foreach (RTPGuildMember member in Main.gPlayer.sGuildMemberMap.Values)
			{
				if (member.defPost == post)
					text += " " + member.nickName;
			}
			byte chosen = post;
			SetRow(guardGrid, post, text).onButtonClick = () => Main.gUIManager.panelGuildSelectGuardList.ShowPost(chosen);
		}
		guardGrid.Reposition();
	}

	// A row a post of the guild attacked whose guard has not fallen; a tap attacks it.
	void SetupWar(RTPGuild guild)
	{
		uint[] ids = { guild.defPostID1, guild.defPostID2, guild.defPostID3, guild.defPostID4, guild.defPostID5, guild.defPostID6, guild.defPostID7, guild.defPostID8, guild.defPostID9, guild.defPostID10 };
		byte[] sides = { guild.defPostSide1, guild.defPostSide2, guild.defPostSide3, guild.defPostSide4, guild.defPostSide5, guild.defPostSide6, guild.defPostSide7, guild.defPostSide8, guild.defPostSide9, guild.defPostSide10 };
		string[] names = { guild.defName1, guild.defName2, guild.defName3, guild.defName4, guild.defName5, guild.defName6, guild.defName7, guild.defName8, guild.defName9, guild.defName10 };
		uint[] levels = { guild.defLevel1, guild.defLevel2, guild.defLevel3, guild.defLevel4, guild.defLevel5, guild.defLevel6, guild.defLevel7, guild.defLevel8, guild.defLevel9, guild.defLevel10 };
		ClearRows(warGrid);
		for (int i = 0; i < ids.Length; i++)
		{
			byte post = (byte)(i + 1);
			if (ids[i] != 0 && sides[i] == 0)
				SetRow(warGrid, post, post + " " + names[i] + " " + levels[i]).onButtonClick = () => Attack(post);
		}
		warGrid.Reposition();
	}

	void Attack(byte post)
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.GuildBattleAttack(post);
	}

	// The war button: the guilds war can be declared on.
	public void OpenTargetList()
	{
		Main.gUIManager.panelGuildTargetListGO.SetActive(true);
	}

	// The battle-history tab (CB_GuildGetBattleHistory).
	public void GetBattleHistory()
	{
		Main.gPlayer.GuildGetBattleHistory();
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
		RTPGuildShopCSV item = Main.gGlobal.gCSVManager.m_rtpGuildShopData.GetRTPGuildShopData(itemID);
		SetRow(storeGrid, itemID, item.item_name + " " + item.item_price + (coolDown > 0 ? " " + Main.SecondToTimeString(coolDown) : string.Empty)).onButtonClick = () => BuyItem(itemID);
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
			// A tap on the row opens its report.
			SetRow(battleHistoryGrid, record.UID, record.otherGuildName + " " + record.attackerMark + ":" + record.defenderMark).onButtonClick = () => Main.gUIManager.panelGuildBattleReport.ShowRecord(record);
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
