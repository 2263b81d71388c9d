using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The team editor as bren: the formation page opens it for a team, a seat's place and a card of the card
// list put the card in or take it out, a formation row picks the formation; the server stand-in keeps the
// team and its sync comes back to the client.
public class TeamEditorTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public TeamEditorTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	internal static UIManager OpenEditor(ServerProcess server, string button)
	{
		Client.Start(server, "bren", "bren123");
		// The main menu can come up before the account sync that the editor's seats read.
		Client.RunUntil(() => Main.gUIManager.InitFinish && Main.gPlayer.gAccount != null);
		UIManager ui = Main.gUIManager;
		ui.SwapPanel(ui.panelFormationGO);
		ui.panelFormationGO.SendMessage(button);
		Assert.Same(ui.panelFormationChangeGO, Main.currentPanel);
		return ui;
	}

	static void Tap(string name)
	{
		Client.RunUntil(() => GameObject.Find(name) != null);
		GameObject.Find(name).SendMessage("OnClick");
	}

	static RTPTeamFormation Team(int teamNo)
	{
		RTPTeamFormation team;
		Main.gPlayer.sTeamFormationMap.TryGetValue(teamNo, out team);
		return team;
	}

	// A tap on the seat's place, then on the card in the list; waits for the team's sync.
	internal static void Put(string place, uint card, int teamNo, Func<RTPTeamFormation, bool> synced)
	{
		Tap(place);
		Tap("card" + card);
		Client.RunUntil(() => Team(teamNo) != null && synced(Team(teamNo)));
	}

	internal static string Label(string name)
	{
		GameObject go = GameObject.Find(name);
		return go != null ? go.GetComponent<UILabel>().text : null;
	}

	[Fact]
	public void AnAttackTeamSetUpInTheEditorShowsOnTheMainMenuAndFightsTheNextChallenge()
	{
		UIManager ui = OpenEditor(m_Server, "EditAttackTeam");
		Client.RunUntil(() => Label("slot3Special") == "Seat 3 Special: (empty)");
		Assert.Null(Team(Common.TEAM_ATTACK));
		Assert.Null(GameObject.Find("slot4Partner"));
		Put("slot1Partner", 601, Common.TEAM_ATTACK, t => t.teamPartner[0] == 601);
		Put("slot2Partner", 602, Common.TEAM_ATTACK, t => t.teamPartner[1] == 602);
		Put("slot1Weapon", 611, Common.TEAM_ATTACK, t => t.teamWeapon[0] == 611);
		Tap("formation2");
		Client.RunUntil(() => Team(Common.TEAM_ATTACK).formationID == 2);
		Client.RunUntil(() => Label("slot1Weapon") == "Seat 1 Weapon: Sage Tome");
		Assert.Equal("Attack team  Formation: Wedge", ui.panelFormationChange.labelFormation.text);
		Assert.Equal("1. Arden Lv 50\n2. Kael Lv 50", ui.panelMainPartner.labelTeam.text);

		ui.SwapPanel(ui.panelBreakFormationGO);
		Tap("OneFormationContent7101");
		Client.RunUntil(() => ui.battleSceneGO.activeInHierarchy);
		Client.RunUntil(() => ui.battleScene.panelBattle.GetComponentsInChildren<UnitInfoPanel>().Select(u => u.nameLabel.text).SequenceEqual(new[] { "Arden", "Kael", "Bandit", "Fort Archer" }));
		PKBossRankingTests.EndBattle(ui);

		// The card of the seat tapped again leaves it.
		ui.SwapPanel(ui.panelFormationGO);
		ui.panelFormationGO.SendMessage("EditAttackTeam");
		Put("slot2Partner", 602, Common.TEAM_ATTACK, t => t.teamPartner[1] == 0);
		Client.RunUntil(() => Label("slot2Partner") == "Seat 2 Partner: (empty)");
		Assert.Equal("1. Arden Lv 50", ui.panelMainPartner.labelTeam.text);
	}

	[Fact]
	public void ACardPutInAnotherSeatOfTheDefenceTeamLeavesItsFirst()
	{
		UIManager ui = OpenEditor(m_Server, "EditDefendTeam");
		Client.RunUntil(() => ui.panelFormationChange.labelFormation.text == "Defence team  Formation: Square");
		Assert.Equal("Seat 1 Partner: Lysa", Label("slot1Partner"));
		Put("slot2Partner", 111, Common.TEAM_DEFEND, t => t.teamPartner[1] == 111);
		Assert.Equal(0u, Team(Common.TEAM_DEFEND).teamPartner[0]);
		Put("slot1Partner", 111, Common.TEAM_DEFEND, t => t.teamPartner[0] == 111);
		Assert.Equal(0u, Team(Common.TEAM_DEFEND).teamPartner[1]);
	}
}
