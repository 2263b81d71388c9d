using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// A lost PK's result, the day's duels coming back and a lost item PK's card leaving the team, on a server
// of their own: bren's seed duels were spent on an earlier day, and nobody here raises a truce.
public class PKLossDuelDayTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public PKLossDuelDayTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static UIManager LogInBren(ServerProcess server)
	{
		Client.Start(server, "bren", "bren123");
		Client.RunUntil(() => Main.gUIManager.InitFinish);
		return Main.gUIManager;
	}

	[Fact]
	public void ALostPKReadsAsALossWithTheForecastsSigns()
	{
		UIManager ui = LogInBren(m_Server);
		ui.SwapPanel(ui.panelPKListGO);
		Client.RunUntil(() => GameObject.Find("pk1") != null);
		GameObject.Find("pk1").SendMessage("OnClick");
		Client.RunUntil(() => ui.panelPKpredictGO.activeSelf);
		Match lose = Regex.Match(ui.panelPKpredict.labelLose.text, @"^Lose: (EXP \+\d+  Money -\d+  Renown -\d+)$");
		Assert.True(lose.Success);
		ui.panelPKpredictGO.SendMessage("Fight");
		PKBossRankingTests.EndBattle(ui);
		Client.RunUntil(() => ui.panelPKResultGO.activeInHierarchy);
		Assert.Equal("Ayla beat you.", ui.panelPKResult.labelResult.text);
		Assert.Equal(lose.Groups[1].Value, ui.panelPKResult.labelReward.text);
	}

	[Fact]
	public void TheDaysDuelsComeBackAtTheDaysFirstLoginOnly()
	{
		// The seed's 0 duels were an earlier day's: the day's 3 are back.
		LogInBren(m_Server);
		Assert.Equal(3, Main.gPlayer.gAccount.contestNum);
		Main.gPlayer.DoFriendFight(1);
		Client.RunUntil(() => Main.gPlayer.gAccount.contestNum == 2);
		// A second login that day brings none back.
		Client.Stop();
		LogInBren(m_Server);
		Assert.Equal(2, Main.gPlayer.gAccount.contestNum);
	}

	// The Sage Tome that demo's won item PK takes leaves bren's team seat; his open editor shows it.
	[Fact]
	public void ACardLostInAnItemPKLeavesTheOpenTeamEditor()
	{
		TeamEditorTests.OpenEditor(m_Server, "EditDefendTeam");
		TeamEditorTests.Put("slot1Weapon", 611, Common.TEAM_DEFEND, t => t.teamWeapon[0] == 611);
		Client.RunUntil(() => TeamEditorTests.Label("slot1Weapon") == "Seat 1 Weapon: Sage Tome");

		using ExampleProcess demo = new ExampleProcess(m_Server, "demo", "demo123");
		demo.Command("show panelCompositeGO");
		demo.Command("click checkProductSelect1005");
		demo.Command("click material2003");
		demo.Command("click pk2");
		demo.Command("send panelPKPredictGO Fight");
		Client.RunUntil(() => TeamEditorTests.Label("slot1Weapon") == "Seat 1 Weapon: (empty)");
		Assert.Equal(0u, Main.gPlayer.sTeamFormationMap[Common.TEAM_DEFEND].teamWeapon[0]);
	}
}
