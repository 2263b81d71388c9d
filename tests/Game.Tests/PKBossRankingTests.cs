/*
 * Drives PK fights, friend and guild duels, the defence team switch, the ranking and the boss list
 * from the UI, and checks the results the server sends back. Tap waits for a named object before
 * clicking it, because most rows only appear after a server reply. EndBattle waits for the battle
 * scene, jumps to its result and taps it away so that the panel underneath can show. SeePopUp
 * waits for a given text and then closes the box, so the next wait sees a new pop-up. One test
 * runs a second client as a separate ExampleProcess logged in as bren and reads that client's
 * screen through console commands.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// PK (forecast, fight, item), duels, the defence team, the ranking and the strong enemies: the
// player's taps and requests, answered by the server stand-in.
public class PKBossRankingTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public PKBossRankingTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static void Tap(string name)
	{
		Client.RunUntil(() => GameObject.Find(name) != null);
		GameObject.Find(name).SendMessage("OnClick");
	}

	// Waits for the replay, skips to its end and taps the result away.
	internal static void EndBattle(UIManager ui)
	{
		Client.RunUntil(() => ui.battleSceneGO.activeInHierarchy);
		// Calls ShowResult directly instead of letting the replay play out.
		ui.battleScene.ShowResult();
		ui.battleScene.panelBattleResultGO.SendMessage("OnClick");
	}

	// Waits for the pop-up with that text, then closes it.
	static void SeePopUp(string key)
	{
		Client.RunUntil(() => Client.PopUp() == Client.Text(key));
		Main.instance.popUpBox.SetActive(false);
	}

	[Fact]
	public void APKRowShowsTheForecastThenTheReplayThenTheResultWithTheMoney()
	{
		UIManager ui = Client.LogIn(m_Server);
		uint money = Main.gPlayer.gAccount.money;
		ui.SwapPanel(ui.panelPKListGO);
		Tap("pk2");
		Client.RunUntil(() => ui.panelPKpredictGO.activeSelf);
		Assert.StartsWith("Bren  Renown ", ui.panelPKpredict.labelName.text);
		// Captures the three forecast numbers, so that the result can be checked against them
		// after the fight.
		Match win = Regex.Match(ui.panelPKpredict.labelWin.text, @"^Win: EXP \+(\d+)  Money \+(\d+)  Renown \+(\d+)$");
		Assert.True(win.Success);

		ui.panelPKpredictGO.SendMessage("Fight");
		Client.RunUntil(() => ui.battleSceneGO.activeInHierarchy);
		Assert.Equal("Bren", ui.battleScene.targetNameLabel.text);
		// The result waits under the replay.
		Client.RunUntil(() => ui.panelPKResultGO.activeSelf);
		Assert.False(ui.panelPKResultGO.activeInHierarchy);
		EndBattle(ui);
		Assert.True(ui.panelPKResultGO.activeInHierarchy);
		Assert.Equal("You beat Bren!", ui.panelPKResult.labelResult.text);
		Assert.Equal(string.Format("EXP +{0}  Money +{1}  Renown +{2}", win.Groups[1], win.Groups[2], win.Groups[3]), ui.panelPKResult.labelReward.text);
		// Money must rise by exactly the forecast money.
		Client.RunUntil(() => Main.gPlayer.gAccount.money == money + uint.Parse(win.Groups[2].Value));
	}

	[Fact]
	public void AMaterialListsWhoHoldsItAndAWonFightTakesOneFromTheOnlineHoldersList()
	{
		using ExampleProcess bren = new ExampleProcess(m_Server, "bren", "bren123");
		// The show and send commands open bren's card panel and its sort view; clicking the
		// equipment filter must then list card611 as Sage Tome.
		bren.Command("show PanelCardGO");
		bren.Command("send PanelCardGO ShowSortPanel");
		Assert.Contains("card611/labelName: Sage Tome", bren.Command("click objectEquipmentSelection"));
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelCompositeGO);
		// Selecting product 1005 and tapping material 2003 lists who holds that material, which
		// opens the PK list.
		Tap("checkProductSelect1005");
		Tap("material2003");
		Assert.Same(ui.panelPKListGO, Main.currentPanel);
		Tap("pk2");
		Client.RunUntil(() => ui.panelPKpredictGO.activeSelf);
		ui.panelPKpredictGO.SendMessage("Fight");
		Client.RunUntil(() => ui.panelPKResultGO.activeSelf);
		Assert.Equal("You beat Bren!", ui.panelPKResult.labelResult.text);
		// The reward of the won fight ends with the material that was taken.
		Assert.EndsWith(" + Sage Tome", ui.panelPKResult.labelReward.text);
		Client.RunUntil(() => Main.gPlayer.sItemMap.Values.Any(i => i.item_id == 2003));
		// Bren's list drops it at once.
		for (int i = 0; i < 40 && bren.Screen.Contains("card611"); ++i)
			bren.Command("frames 10");
		Assert.DoesNotContain("card611", bren.Screen);

		// Bren holds none any more.
		EndBattle(ui);
		ui.SwapPanel(ui.panelCompositeGO);
		Tap("material2003");
		// Searching again finds no holder, so the search reply pop-up shows.
		SeePopUp("MSG_SEARCH_PLAYER_REPLY");
	}

	[Fact]
	public void FriendDuelsFightAndUseTheDaysContests()
	{
		UIManager ui = Client.LogIn(m_Server);
		// Counts the day's contests before the duel; the friend fight must use up one of them.
		int contests = Main.gPlayer.gAccount.contestNum;
		ui.SwapPanel(ui.panelFriendListGO);
		Tap("friend2");
		ui.panelFriendDetailGO.SendMessage("FriendFight");
		EndBattle(ui);
		Client.RunUntil(() => ui.panelPKResultGO.activeInHierarchy && Main.gPlayer.gAccount.contestNum == contests - 1);
		Assert.Equal("You beat Bren!", ui.panelPKResult.labelResult.text);
	}

	[Fact]
	public void FightsAreRefusedUnderTruceWithStrangersAndPastTheDaysDuels()
	{
		// demo raises its truce flag; bren tries to fight demo.
		Client.LogIn(m_Server);
		// demo uses item 2300600 and waits until its truce time runs; the client then logs in
		// again as bren.
		Main.gPlayer.UseItem(2300600);
		Client.RunUntil(() => Main.gPlayer.gAccount.stopWarDeltaTime > 0);
		Client.Stop();
		Client.Start(m_Server, "bren", "bren123");
		Client.RunUntil(() => Main.gUIManager.InitFinish);
		UIManager ui = Main.gUIManager;
		ui.SwapPanel(ui.panelPKListGO);
		Tap("pk1");
		Client.RunUntil(() => ui.panelPKpredictGO.activeSelf);
		ui.panelPKpredictGO.SendMessage("Fight");
		SeePopUp("MSG_PK_ERROR_PROTECT_TIME");

		// Id 9999 is neither a friend nor a guild member, so both direct requests are refused.
		Main.gPlayer.DoFriendFight(9999);
		SeePopUp("MSG_PK_ERROR_NOT_FRIEND");
		Main.gPlayer.DoGuildMemberFight(9999);
		SeePopUp("MSG_PK_FAIL_NOT_IN_SAME_GUILD");
		// Duels are no PK: the truce doesn't stop them, the day's contests do.
		while (Main.gPlayer.gAccount.contestNum > 0)
		{
			// Records the count, so that each wait only ends once that duel's reply has lowered
			// it; the loop uses up all of the day's contests.
			int left = Main.gPlayer.gAccount.contestNum;
			Main.gPlayer.DoFriendFight(1);
			Client.RunUntil(() => Main.gPlayer.gAccount.contestNum < left);
		}
		// With no contests left, the next duel runs into the day limit.
		Main.gPlayer.DoFriendFight(1);
		SeePopUp("MSG_PK_FAIL_DAYLIMIT");
	}

	[Fact]
	public void TheFormationPageSwitchesTheDefenceTeam()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelFormationGO);
		// The label follows the server's state: the first switch turns the team off and shows the
		// reply pop-up, and the second turns it back on.
		Client.RunUntil(() => ui.panelFormation.labelDefendTeam.text == "Defence team: On");
		ui.panelFormationGO.SendMessage("SwitchDefendTeam");
		SeePopUp("MSG_ENABLE_DEFEND_TEAM_REPLY_0");
		Client.RunUntil(() => ui.panelFormation.labelDefendTeam.text == "Defence team: Off");
		ui.panelFormationGO.SendMessage("SwitchDefendTeam");
		Client.RunUntil(() => ui.panelFormation.labelDefendTeam.text == "Defence team: On");
	}

	[Fact]
	public void TheRankingListsTheAccountsByLevel()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelRankListGO);
		// Two accounts exist, Ayla at Lv 5 ranked above Bren at Lv 4; renown varies, hence the
		// pattern.
		Client.RunUntil(() => ui.panelRankList.labelMyRank.text == "Your rank: 1 of 2");
		Assert.Matches(@"^1\. Ayla  Lv 5  Renown \d+\n2\. Bren  Lv 4  Renown \d+$", ui.panelRankList.labelList.text);
	}

	[Fact]
	public void ABossRowOpensItsDetailAndAttacksLowerItsHPAndGrowTheHitList()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelBossListGO);
		Tap("boss501");
		Assert.True(ui.panelBossDetailGO.activeSelf);
		// Boss 501 starts at 6000 of 8000 HP.
		Assert.Equal("Bandit Lv 5  HP 6000/8000  found by Ayla", ui.panelBossDetail.labelEnemy.text);

		// Each attack adds 1160 damage to Ayla's total, first 1160 and then 2320, so HP goes from
		// 6000 to 6000 − 2320 = 3680.
		foreach (string hits in new[] { "Ayla: 1160 damage in 1 attacks", "Ayla: 2320 damage in 2 attacks" })
		{
			ui.panelBossDetailGO.SendMessage("Attack");
			EndBattle(ui);
			Client.RunUntil(() => ui.panelBossDetail.labelHitList.text == hits);
		}
		Assert.Equal("Bandit Lv 5  HP 3680/8000  found by Ayla", ui.panelBossDetail.labelEnemy.text);
		// The row in the boss list must show the same HP as the detail panel.
		Client.RunUntil(() => GameObject.Find("boss501").GetComponent<UILabel>().text == "Bandit Lv 5  HP 3680/8000  found by Ayla");

		// Bren's Lysa helps.
		ui.panelBossDetailGO.SendMessage("Help");
		// Help lists the helpers; helper2 is Bren's Lysa, with the skill First Strike.
		Client.RunUntil(() => GameObject.Find("helper2") != null);
		Assert.Equal("Bren (Lysa)", GameObject.Find("helper2").GetComponent<UILabel>().text);
		Assert.Equal("First Strike", ui.panelBossHelp.labelSkill.text);
		Tap("helper2");
		Client.RunUntil(() => ui.battleSceneGO.activeInHierarchy);
		Assert.Equal(2u, ui.battleScene.helperUID);
		// With a helper, the battle shows 5 unit panels.
		Assert.Equal(5, ui.battleScene.panelBattle.GetComponentsInChildren<UnitInfoPanel>().Length);
		EndBattle(ui);
		// The helped attack adds 4430 − 2320 = 2110 damage.
		Client.RunUntil(() => ui.panelBossDetail.labelHitList.text == "Ayla: 4430 damage in 3 attacks");

		// Once it falls, a further attack is refused, as is one on an unknown enemy.
		Main.gPlayer.DoAttackRandomEnemyWithHelp(501, 2);
		EndBattle(ui);
		Client.RunUntil(() => Main.gPlayer.sCompletedEnemyMap.Count == 1);
		ui.panelBossDetailGO.SendMessage("Attack");
		SeePopUp("MSG_BOSS_ATTACK_MESSAGE_1");
		// The refused attack also closes the detail panel.
		Assert.False(ui.panelBossDetailGO.activeSelf);
		Main.gPlayer.DoAttackRandomEnemy(9999);
		SeePopUp("MSG_BOSS_ATTACK_MESSAGE_4");
	}
}
