using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Guilds' shop, buffs, guild quests, guard posts, war and its history, and the fight
// button of the member list. demo leads Dawn Riders; bren leads Night Owls and guards its first post. Also
// a guild quest's food and money, with newcomers.
public class GuildShopWarTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;
	readonly GuildTests m_Guilds;

	public GuildShopWarTests(ServerProcess server)
	{
		m_Server = server;
		m_Guilds = new GuildTests(server);
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static UIManager UI { get { return Main.gUIManager; } }
	static PanelGuild Guild { get { return UI.panelGuild; } }

	static string Rows(Component grid)
	{
		return FriendsGuildTests.Rows(grid);
	}

	static void Tap(UIGrid grid, string row)
	{
		Client.RunUntil(() => grid.transform.Find(row) != null);
		grid.transform.Find(row).SendMessage("OnClick");
	}

	static void SeePopUp(string key)
	{
		Client.RunUntil(() => Client.PopUp() == Client.Text(key));
		GuildTests.OK();
	}

	// Logs in with the guild screen up, once the account's guild, if any, is there.
	internal void LogIn(string login, string password)
	{
		Client.Stop();
		Client.Start(m_Server, login, password);
		Client.RunUntil(() => UI.InitFinish && Main.gPlayer.gAccount != null && (Main.gPlayer.gAccount.guildUID == 0) == (Main.gPlayer.gGuild == null));
		UI.SwapPanel(UI.panelGuildGO);
		GuildTests.WaitForGuildScreen();
	}

	// Makes the guilds the first time; demo stays logged in.
	internal void Guilds()
	{
		LogIn("bren", "bren123");
		if (Main.gPlayer.gGuild == null)
		{
			GuildTests.Create("Night Owls");
			Guard(1, "Bren");
		}
		LogIn("demo", "demo123");
		if (Main.gPlayer.gGuild == null)
			GuildTests.Create("Dawn Riders");
		Client.RunUntil(() => Guild.labelName.text == "Dawn Riders");
	}

	// The post's row, then the member's row in the guard list, which closes.
	static void Guard(int post, string member)
	{
		Tap(Guild.guardGrid, post.ToString());
		Assert.True(UI.panelGuildSelectGuardListGO.activeSelf);
		GuildTests.Tap(UI.panelGuildSelectGuardList.memberGrid, member + " ");
		Client.RunUntil(() => Guild.guardGrid.transform.Find(post.ToString()).GetComponent<UILabel>().text == post + " " + member);
		Assert.False(UI.panelGuildSelectGuardListGO.activeSelf);
	}

	// The target list's row of the guild, which opens the declaration of war.
	static void Target(string guild)
	{
		Guild.OpenTargetList();
		OneGuildRanking row = null;
		Client.RunUntil(() => (row = UI.panelGuildTargetList.grid.GetComponentsInChildren<OneGuildRanking>().FirstOrDefault(r => r.labelName.text == guild)) != null);
		row.SendMessage("OnClick");
		Assert.Equal(guild, UI.panelGuildConfirmWar.labelName.text);
		UI.panelGuildConfirmWar.Confirm();
	}

	// War on Night Owls and a won attack on Bren's post: the resources go to the player's contribution.
	internal static void Raid()
	{
		uint contribution = Main.gPlayer.guildContribution;
		Target("Night Owls");
		Client.RunUntil(() => Guild.labelWar.text == "Night Owls" && Rows(Guild.warGrid) == "1 Bren 4");
		Assert.False(UI.panelGuildConfirmWarGO.activeSelf);
		Assert.False(UI.panelGuildTargetListGO.activeSelf);

		Tap(Guild.warGrid, "1");
		PKBossRankingTests.EndBattle(UI);
		string gained = string.Format(Client.Text("MSG_GUILD_PAGE_WAR_STRONGHOLD_BATTLE_END"), 950);
		Client.RunUntil(() => UI.panelMessage.labelMessage.text == gained && Main.gPlayer.guildContribution == contribution + 950);
		// Its only post taken, the war is over.
		Client.RunUntil(() => Guild.labelWar.text == "" && Rows(Guild.warGrid) == "");
	}

	[Fact]
	public void ABoughtShopItemCoolsDownAndIsRefusedMeanwhile()
	{
		Guilds();
		Raid();
		uint contribution = Main.gPlayer.guildContribution;
		int swords = Main.gPlayer.sItemMap.Values.Count(i => i.item_id == 2001);
		Tap(Guild.storeGrid, "1");
		Client.RunUntil(() => Main.gPlayer.sItemMap.Values.Count(i => i.item_id == 2001) == swords + 1 && Main.gPlayer.guildContribution == contribution - 300);
		Client.RunUntil(() => Rows(Guild.storeGrid).StartsWith("Iron Sword 300 "));
		uint coolDown = Main.gPlayer.sGuildItemHisMap[1];
		Assert.InRange(coolDown, 24 * 3600 - 10u, 24 * 3600u);
		Assert.Equal("Iron Sword 300 " + Main.SecondToTimeString(coolDown) + "|Truce Flag 800", Rows(Guild.storeGrid));

		Tap(Guild.storeGrid, "1");
		SeePopUp("MSG_GUILD_ACTION_ERROR_1");
		Assert.Equal(contribution - 300, Main.gPlayer.guildContribution);
	}

	[Fact]
	public void TheLeaderPutsOnABuffAndRerollsIt()
	{
		Guilds();
		Tap(Guild.buffGrid, "12");
		Client.RunUntil(() => Main.gPlayer.gGuild.buffID == 12);
		Assert.StartsWith("buff_guard 0", Guild.labelBuff.text);

		Guild.RerollBuff();
		Client.RunUntil(() => Main.gPlayer.gGuild.buffID != 12);
		string other = Main.gGlobal.gCSVManager.m_rtpBuffData.GetRTPBuffData((int)Main.gPlayer.gGuild.buffID).buff_Effect_H;
		Assert.StartsWith(other + " 0", Guild.labelBuff.text);

		// No second buff while one is on.
		Tap(Guild.buffGrid, "12");
		SeePopUp("MSG_GUILD_ACTION_ERROR_1");
	}

	static long Flags()
	{
		return Main.gPlayer.sStackItemMap.Values.Where(s => s.stackItem_id == 2300600).Sum(s => (long)s.stack);
	}

	[Fact]
	public void AGuildQuestGivesItsGuildExpAndCoolsDown()
	{
		Guilds();
		long flags = Flags();
		Tap(Guild.pageMission.grid, "guildQuest5101");
		Assert.Equal(5101u, Guild.pageMission.curMissionID);
		Client.RunUntil(() => Guild.labelExp.text == "50/100" && Guild.pageMission.curMissionID == 0);
		Assert.Equal(string.Format(Client.Text("MSG_MESSAGE_GUILD_REWARD"), "[00DD00]50[-]", 0, "[00DD00]50[-]"), UI.panelMessage.labelMessage.text);
		Client.RunUntil(() => Flags() == flags + 1);

		Tap(Guild.pageMission.grid, "guildQuest5101");
		SeePopUp("MSG_DO_QUEST_FAIL");
		Assert.Equal(0u, Guild.pageMission.curMissionID);
		Assert.Equal("50/100", Guild.labelExp.text);
	}

	[Fact]
	public void AGuildQuestTakesItsFoodAndPaysItsMoneyButNotWithTooLittleFood()
	{
		// A newcomer (30 food, 3000 coins) in a guild of his own.
		string name = m_Guilds.Register();
		GuildTests.Create("G" + name);
		Tap(Guild.pageMission.grid, "guildQuest5101");
		Client.RunUntil(() => Guild.labelExp.text == "50/100" && UI.panelUpperInfo.labelFood.text == "Food 20/30");
		Assert.Equal("Coins 3300", UI.panelUpperInfo.labelMoney.text);

		// Another, with 9 food left after story missions, gets the food pop-up and nothing is taken.
		name = m_Guilds.Register();
		GuildTests.Create("G" + name);
		UI.SwapPanel(UI.panelMissionGO);
		Client.RunUntil(() => UI.panelMission.GetMissionDetail(5002) != null);
		MissionsTests.Do(5001, 3);
		MissionsTests.Do(5002);
		UI.SwapPanel(UI.panelGuildGO);
		Tap(Guild.pageMission.grid, "guildQuest5101");
		SeePopUp("MSG_ACTION_ERROR_2");
		Assert.Equal(0u, Guild.pageMission.curMissionID);
		Assert.Equal("Food 9/30", UI.panelUpperInfo.labelFood.text);
		Assert.Equal("0/100", Guild.labelExp.text);
	}

	[Fact]
	public void TheLeaderDeclaresWarSetsAGuardAttacksAndReadsTheBattle()
	{
		Guilds();
		Guard(1, "Ayla");
		Raid();
		Guild.GetBattleHistory();
		Client.RunUntil(() => Rows(Guild.battleHistoryGrid).EndsWith("Night Owls 1:0"));
		Transform last = Guild.battleHistoryGrid.transform.GetChild(Guild.battleHistoryGrid.transform.childCount - 1);
		last.SendMessage("OnClick");
		Assert.True(UI.panelGuildBattleReportGO.activeSelf);
		Assert.Equal("Night Owls", UI.panelGuildBattleReport.labelName.text);
		Assert.Equal("1:0", UI.panelGuildBattleReport.labelMark.text);

		// The war is over.
		Main.gPlayer.GuildBattleAttack(1);
		SeePopUp("MSG_GUILD_ACTION_ERROR_9");
	}

	[Fact]
	public void WarRefusalsShowTheirPopUps()
	{
		string attacker = m_Guilds.Register();
		Main.gPlayer.GuildDeclareBattle(1);
		SeePopUp("MSG_GUILD_ACTION_ERROR_10");
		string defender = m_Guilds.Register();
		GuildTests.Create("G" + defender);
		Guard(1, defender);
		LogIn(attacker, attacker);
		GuildTests.Create("G" + attacker);
		Client.RunUntil(() => Guild.labelName.text == "G" + attacker);

		Target("G" + defender);
		Client.RunUntil(() => Rows(Guild.warGrid) == "1 " + defender + " 1");
		// No team to attack with, no guard on post 2, no second war meanwhile.
		Tap(Guild.warGrid, "1");
		SeePopUp("MSG_GUILD_ACTION_ERROR_8");
		Main.gPlayer.GuildBattleAttack(2);
		SeePopUp("MSG_GUILD_ACTION_ERROR_7");
		uint target = Main.gPlayer.gGuild.defendGuildUID;
		Main.gPlayer.GuildDeclareBattle(target);
		SeePopUp("MSG_GUILD_ACTION_ERROR_13");

		// Nor on a guild at war.
		Guilds();
		Main.gPlayer.GuildDeclareBattle(target);
		SeePopUp("MSG_GUILD_ACTION_ERROR_12");
	}

	[Fact]
	public void AMemberFightsAnotherFromTheMemberListButNotOneWhoLeft()
	{
		Guilds();
		string member = m_Guilds.Register();
		GuildTests.Apply("Dawn Riders", "hello");
		LogIn("demo", "demo123");
		GuildTests.Answer(member, true);
		GuildTests.OK();
		int contests = Main.gPlayer.gAccount.contestNum;
		GuildTests.Tap(Guild.memberGrid, member + " ");
		Guild.FightMember();
		PKBossRankingTests.EndBattle(UI);
		Client.RunUntil(() => UI.panelPKResultGO.activeInHierarchy && Main.gPlayer.gAccount.contestNum == contests - 1);
		Assert.Equal("You beat " + member + "!", UI.panelPKResult.labelResult.text);

		UI.panelPKResultGO.SendMessage("HidePanel");
		Guild.KickMember();
		Client.RunUntil(() => !Rows(Guild.memberGrid).Contains(member));
		Guild.FightMember();
		SeePopUp("MSG_PK_FAIL_NOT_IN_SAME_GUILD");
		Assert.Equal(contests - 1, Main.gPlayer.gAccount.contestNum);
	}
}
