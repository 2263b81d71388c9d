using System;
using System.Collections.Generic;
using System.Linq;
using Dradenia.Network;
using UnityEngine;
using Xunit;

// Composite, challenges and the battle replay.
public class CompositeChallengeBattleTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public CompositeChallengeBattleTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static UIManager UI { get { return Main.gUIManager; } }
	static BattleScene Battle { get { return Main.gUIManager.battleScene; } }

	static OneFormationContent Row(uint challengeID)
	{
		return Array.Find(UI.panelBreakFormationGO.GetComponentsInChildren<OneFormationContent>(true), r => r.challengeID == challengeID);
	}

	static void OpenChallenges()
	{
		UI.SwapPanel(UI.panelBreakFormationGO);
		Engine.Frame();
		Assert.NotNull(Row(7101));
	}

	// Plays the battle fast until its result panel is up.
	static void PlayToResult()
	{
		for (int i = 0; i < 2000 && !UI.battleScene.panelBattleResultGO.activeInHierarchy; ++i)
			Engine.Frame(0.25f);
		Assert.True(Battle.panelBattleResultGO.activeInHierarchy);
	}

	[Fact]
	public void AWonChallengePlaysToItsResultThenItsRowIsCleared()
	{
		Client.LogIn(m_Server);
		OpenChallenges();
		Assert.Equal("", Row(7101).labelState.text);
		uint stamps = Main.gPlayer.sStackItemMap[2301000].stack;

		Row(7101).gameObject.SendMessage("OnClick");
		Client.RunUntil(() => UI.battleSceneGO.activeInHierarchy);
		Assert.False(UI.panelAllMainGO.activeSelf);
		Assert.Equal("Crane Wing", Battle.targetNameLabel.text);
		Assert.Equal(5, Battle.panelBattle.GetComponentsInChildren<UnitInfoPanel>().Length);
		PlayToResult();
		PanelBattleResult result = Battle.panelBattleResult;
		Assert.Equal("Victory", result.labelResult.text);
		Assert.Equal("Arden", result.labelLeaderLeft.text);
		Assert.Equal("Bandit", result.labelLeaderRight.text);
		Assert.Equal(stamps + 1, Main.gPlayer.sStackItemMap[2301000].stack);
		Assert.Null(Engine.LastException);

		// Replay plays it again from the start; ShowResult skips to the end.
		result.gameObject.SendMessage("Replay");
		Assert.False(result.gameObject.activeSelf);
		Assert.NotEmpty(Battle.attakQueueList);
		Battle.ShowResult();
		Assert.True(Battle.stopBattle && result.gameObject.activeSelf);

		// A tap on the result leaves the battle: the main panels come back with the row cleared.
		result.gameObject.SendMessage("OnClick");
		Assert.False(UI.panellAllBattleGO.activeSelf);
		Assert.True(UI.panelAllMainGO.activeSelf && UI.canShowPopup);
		Engine.Frame();
		Assert.Equal("Cleared", Row(7101).labelState.text);
	}

	[Fact]
	public void ALostOrUnknownChallengeLeavesTheRowsUncleared()
	{
		Client.LogIn(m_Server);
		OpenChallenges();
		Row(7102).gameObject.SendMessage("OnClick");
		Client.RunUntil(() => UI.battleSceneGO.activeInHierarchy);
		PlayToResult();
		Assert.Equal("Defeat", Battle.panelBattleResult.labelResult.text);
		Assert.Null(Main.gPlayer.GetQuestInfo(7102));

		Main.gPlayer.DoChallengeQuest(9999);
		Client.RunUntil(() => Main.instance.popUpBox.activeSelf);
		Assert.Equal("The challenge could not be started.", Main.instance.popUpBoxLabel.text);
	}

	// After a fight of 6 units, one of 4 shows only its own names; the other panels are hidden.
	[Fact]
	public void AFightAfterABiggerOneShowsOnlyItsOwnUnits()
	{
		Client.LogIn(m_Server);
		OpenChallenges();
		Row(7102).gameObject.SendMessage("OnClick");
		Client.RunUntil(() => UI.battleSceneGO.activeInHierarchy);
		PlayToResult();
		Battle.panelBattleResultGO.SendMessage("OnClick");
		UI.panelBreakFormation.tabGeneralStory.gameObject.SendMessage("OnClick");
		Row(7201).gameObject.SendMessage("OnClick");
		Client.RunUntil(() => UI.battleSceneGO.activeInHierarchy);
		Assert.Equal(6, Battle.panelBattle.GetComponentsInChildren<UnitInfoPanel>().Length);
		Assert.Equal(new[] { "Arden", "Mira", "Tovin", "Raider" }, Battle.panelBattle.GetComponentsInChildren<UnitInfoPanel>().Where(u => u.nameLabel.gameObject.activeInHierarchy).Select(u => u.nameLabel.text));
	}

	[Fact]
	public void TheChallengeTabsAndChaptersShowOnlyTheirOwnRows()
	{
		Client.LogIn(m_Server);
		OpenChallenges();
		PanelBreakFormation page = UI.panelBreakFormation;
		page.tabGeneralStory.gameObject.SendMessage("OnClick");
		Assert.Equal(7201u, Assert.Single(page.gridContent.GetComponentsInChildren<OneFormationContent>()).challengeID);

		// A chapter with no challenges, then a tab whose chapters are all closed, show no rows.
		CSVManager csv = Main.gGlobal.gCSVManager;
		csv.m_rtpChallengeChapterData.m_storyChallengeChapterDataMap[7999] = new RTPChallengeChapterCSV { Challenge_ChapterID = 7999, Challenge_ChapterType = 1, Challenge_ChapterStatus = 1, Challenge_ChapterName = "Empty" };
		page.SetupMenu(RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_STORY);
		Array.Find(page.GetComponentsInChildren<OneFormationTitle>(), t => t.labelName.text == "Empty").gameObject.SendMessage("OnClick");
		Assert.Empty(page.gridContent.GetComponentsInChildren<OneFormationContent>());
		foreach (RTPChallengeChapterCSV chapter in csv.m_rtpChallengeChapterData.m_storyChallengeChapterDataMap.Values)
			chapter.Challenge_ChapterStatus = 0;
		page.SetupMenu(RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_NORMAL);
		page.SetupMenu(RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_STORY);
		Assert.Empty(page.gridContent.GetComponentsInChildren<OneFormationContent>());
	}

	[Fact]
	public void CompositeListsTheRecipesAndCombinesTheMaterialsOnce()
	{
		Client.LogIn(m_Server);
		UI.SwapPanel(UI.panelCompositeGO);
		Engine.Run(2);
		PanelComposite composite = UI.panelComposite;
		Assert.Equal(new[] { "Twin Blade", "Gorran" }, Array.ConvertAll(composite.finalProductListGO.GetComponentsInChildren<checkProductSelect>(), c => c.labelName.text));
		Assert.Equal(2005u, composite.selectedProductID);
		Array.Find(composite.GetComponentsInChildren<checkProductSelect>(), c => c.fusionData.item_id == 1005).gameObject.SendMessage("OnClick");
		Engine.Frame();
		Assert.Equal("Gorran", composite.finalProductName.text);
		Assert.Equal(new[] { "Sage Tome", "Swift Boots", "Iron Sword" }, Array.ConvertAll(composite.materialGroupGO.GetComponentsInChildren<clickmaterial>(), m => m.labelName.text));

		// The compose button: Twin Blade uses the player's Iron Sword and Oak Shield.
		Array.Find(composite.GetComponentsInChildren<checkProductSelect>(), c => c.fusionData.item_id == 2005).gameObject.SendMessage("OnClick");
		composite.Composite();
		Client.RunUntil(() => UI.panelCompositeAnimGO != null && UI.panelCompositeAnimGO.activeSelf);
		Assert.Equal("Twin Blade", UI.panelCompositeAnim.labelName.text);
		Assert.DoesNotContain(Main.gPlayer.sItemMap.Values, i => i.item_id == 2001 || i.item_id == 2002);
		Assert.Contains(Main.gPlayer.sItemMap.Values, i => i.item_id == 2005);
		UI.panelCompositeAnimGO.SendMessage("OnClick");
		Assert.True(UI.canShowPopup);

		composite.Composite();
		Client.RunUntil(() => Main.instance.popUpBox.activeSelf);
		Assert.Equal("The items could not be combined.", Main.instance.popUpBoxLabel.text);
	}

	// A battle fed as a server packet: units (partner, pos, status, hp), turns (step, turn, attacker,
	// skill, SP, defender, HP change, duel left/right, left win, attacker buff, defender buff).
	static void FeedBattle(uint helperUID, uint helperCharID, uint[][] units, int[][] turns)
	{
		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_BattleResult);
		GroupHead(pb, units.Length);
		uint id = 900;
		foreach (uint[] u in units)
		{
			Packets.Head(pb, (ushort)RPC_BattleUnit_Enum.BattleUnit_CLASSID, ++id, 1);
			pb.Write(u[3]);
			pb.Write(u[0]);
			pb.Write((byte)u[1]);
			pb.Write((byte)u[2]);
		}
		GroupHead(pb, turns.Length);
		foreach (int[] t in turns)
		{
			Packets.Head(pb, (ushort)RPC_BattleTurn_Enum.BattleTurn_CLASSID, ++id, 1, 2, 3);
			for (int i = 0; i < 8; ++i)
				pb.Write(t[i]);
			pb.Write((uint)t[8]);
			pb.Write((uint)t[9]);
			pb.Write(t[10] != 0);
			pb.Write((uint)t[11]);
			pb.Write(0u);
			pb.Write((uint)t[12]);
			pb.Write(0u);
		}
		pb.Write((byte)1);
		pb.Write("Test");
		Packets.Head(pb, (ushort)RPC_BattleResult_Enum.BattleResult_CLASSID, ++id, 1);
		pb.Write(true);
		pb.Write(1u);
		pb.Write("");
		pb.Write(helperUID);
		pb.Write(helperCharID);
		Packets.Run(pb);
	}

	static void GroupHead(PacketBuff pb, int count)
	{
		pb.Write((ushort)0);
		pb.Write(new RPCNetID());
		pb.Write(new RPCMask());
		pb.Write((ushort)count);
	}

	[Fact]
	public void PlaybackAppliesEveryStepOfTheTurns()
	{
		Client.LogIn(m_Server);
		// The enemy leader is listed first; unit 3 (Selene, 1006) and unit 1 (Arden) open with a
		// first-round skill 3001 each, paired; a helper is present and unit 4's partner has no row.
		FeedBattle(55, 1002, new uint[][] {
			new uint[] { 4001, 16, 1, 500 }, new uint[] { 1001, 7, 1, 1000 }, new uint[] { 4003, 15, 0, 400 },
			new uint[] { 1006, 6, 0, 800 }, new uint[] { 9999, 8, 0, 600 } },
			new int[][] {
			new int[] { 0, 40, 1, 3001, 10, 0, -100, 5, 0, 0, 0, 0, 0 },
			new int[] { 1, 40, 3, 3001, 20, 2, -50, 5, 0, 0, 0, 0, 77 },
			// A duel turn on the same step as the one before.
			new int[] { 1, 40, 1, 0, 0, 2, -100, 0, 1001, 4003, 1, 0, 0 },
			new int[] { 2, 39, 4, 3001, 0, 0, -100, 0, 0, 0, 0, 78, 0 } });
		Assert.Null(Engine.LastException);
		UI.Update();
		Client.RunUntil(() => UI.battleSceneGO.activeInHierarchy);
		PlayToResult();
		Assert.Null(Engine.LastException);

		BattleScene.CharAmry[] armys = Battle.armys;
		// A defender buff without a table row (77) still takes its HP change.
		Assert.Equal(250, armys[2].curHP);
		// The paired skill of unit 3 keeps its own SP change.
		Assert.Equal(20, armys[3].curSP);
		Assert.Equal("Arden", Battle.panelBattleResult.labelLeaderLeft.text);
		Assert.Equal("Bandit", Battle.panelBattleResult.labelLeaderRight.text);
	}
}
