using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;
using Xunit;

// Missions, PK, boss, ranking, tutorial, name change and the main panels: server packets run on the
// logged-in demo player ("Ayla", team 101/102/103), then the panels' labels and the player's state.
public class MissionsPanelsTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;
	UIManager ui;

	public MissionsPanelsTests(ServerProcess server)
	{
		m_Server = server;
		ui = Client.LogIn(m_Server);
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static void Friend(PacketBuff pb, uint objId, uint uid, string name, ushort lv, uint renown)
	{
		Packets.Head(pb, (ushort)RPC_RTPFriend_Enum.RTPFriend_CLASSID, objId, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10);
		pb.Write(uid); pb.Write(100000 + uid); pb.Write(name); pb.Write(lv); pb.Write(renown);
		pb.Write(0u); pb.Write(0u); pb.Write(0u); pb.Write(true); pb.Write(0u); pb.Write(""); pb.Write((byte)0);
	}

	static void Enemy(PacketBuff pb, uint uid, uint acctId, uint curHp, uint maxHp, byte state)
	{
		Packets.Head(pb, (ushort)RPC_RTPRandomEnemy_Enum.RTPRandomEnemy_CLASSID, 0x50000000u | uid, 1, 2, 3, 4, 5, 6);
		pb.Write(uid); pb.Write(acctId); pb.Write("Ayla"); pb.Write(4002u); pb.Write(7u);
		pb.Write(curHp); pb.Write(maxHp); pb.Write(0u); pb.Write(state);
	}

	static void Team(uint captain, uint vice)
	{
		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_SynTeamFormationGrp);
		Packets.Group(pb, 1);
		Packets.Head(pb, (ushort)RPC_RTPTeamFormation_Enum.RTPTeamFormation_CLASSID, 0x50000001u, 1, 2, 3, 4, 5, 6, 7);
		pb.Write(Main.gPlayer.gAccount.UID); pb.Write((byte)Common.TEAM_ATTACK); pb.Write(1u);
		foreach (uint partner in new uint[] { captain, vice, 0, 0, 0 })
		{
			pb.Write(partner); pb.Write(0u); pb.Write(0u); pb.Write(0u);
		}
		Packets.Run(pb);
	}

	[Fact]
	public void MainPanelsShowTheAccountAndTheAttackTeamAndFollowTheirSyncs()
	{
		Assert.Equal("Ayla", ui.panelUpperInfo.labelName.text);
		Assert.Equal("Lv 5", ui.panelUpperInfo.labelLevel.text);
		Assert.Equal("Food 22/30", ui.panelUpperInfo.labelFood.text);
		Assert.Equal("1. Arden Lv 5\n2. Mira Lv 3\n3. Tovin Lv 1", ui.panelMainPartner.labelTeam.text);

		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_SynAccount);
		Packets.Head(pb, (ushort)RPC_RTPAccount_Enum.RTPAccount_CLASSID, 0x50000002u, 3, 4);
		pb.Write("Ayla2"); pb.Write((ushort)6);
		Packets.Run(pb);
		Assert.Equal("Ayla2", ui.panelUpperInfo.labelName.text);
		Assert.Equal("Lv 6", ui.panelUpperInfo.labelLevel.text);

		// 103 becomes captain, 101 moves to the second slot, 102 leaves the team.
		Team(103, 101);
		Assert.Equal("1. Tovin Lv 1\n2. Arden Lv 5", ui.panelMainPartner.labelTeam.text);
		Assert.Equal(1, Main.gPlayer.sPartnerMap[103].partnerStatus);
		Assert.Equal(2, Main.gPlayer.sPartnerMap[101].partnerStatus);
		Assert.Equal(0, Main.gPlayer.sPartnerMap[102].partnerStatus);
		Assert.Same(Main.gPlayer.sPartnerMap[103], Main.gPlayer.leaderCache);
	}

	[Fact]
	public void PKListComesFromTheServerThenForecastFightErrorsAndResult()
	{
		ui.SwapPanel(ui.panelPKListGO);
		Client.RunUntil(() => ui.panelPKList.labelList.text == "Bren  Lv 4  Renown 90");

		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_StackItemPKList);
		Packets.Group(pb, 0);
		pb.Write(2300600u);
		Packets.Run(pb);
		Assert.Equal("", ui.panelPKList.labelList.text);
		Assert.Equal("No player found.", Client.PopUp());

		pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_PreFightResult);
		Packets.Head(pb, (ushort)RPC_RTPPreFightResult_Enum.RTPPreFightResult_CLASSID, 0x50000005u, 1, 2, 3, 4, 5);
		foreach (uint v in new uint[] { 40, 10, 300, 100, 12, 6 })
			pb.Write(v);
		pb.Write(true); pb.Write(false); pb.Write(0u); pb.Write("Bren"); pb.Write(90u); pb.Write(1004u);
		Packets.Run(pb);
		Assert.True(ui.panelPKpredictGO.activeInHierarchy);
		Assert.Equal("Bren  Renown 90", ui.panelPKpredict.labelName.text);
		Assert.Equal("Win: EXP +40  Money +300  Renown +12", ui.panelPKpredict.labelWin.text);
		Assert.Equal("Lose: EXP +10  Money -100  Renown -6", ui.panelPKpredict.labelLose.text);

		pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_DoFight);
		pb.Write((byte)3);
		Packets.Run(pb);
		Assert.Equal(Client.Text("MSG_PK_FAIL_DAYLIMIT"), Client.PopUp());

		// Guild and PK battle types (4, 5) show no result here.
		foreach (byte type in new byte[] { 4, 1 })
		{
			pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_PKBattleResult);
			pb.Write(type); pb.Write(true); pb.Write(300u); pb.Write("Bren"); pb.Write(2001u); pb.Write(12u); pb.Write(40u); pb.Write(false);
			Packets.Run(pb);
			Assert.Equal(type == 1, ui.panelPKResultGO.activeSelf);
		}
		Assert.Equal("You beat Bren!", ui.panelPKResult.labelResult.text);
		Assert.Equal("EXP +40  Money 300  Renown 12 + Iron Sword", ui.panelPKResult.labelReward.text);
		Assert.False(ui.panelPKResult.buttonFightAgain.activeSelf);
		Assert.False(ui.canShowPopup);
	}

	[Fact]
	public void BossListComesFromTheServerThenNewBossUpdatesHitsAttacksAndHelpers()
	{
		ui.SwapPanel(ui.panelBossListGO);
		Client.RunUntil(() => ui.panelBossList.labelList.text == "Bandit Lv 5  HP 800/1000  found by Ayla");

		// A partial list with the player's own new boss at full HP announces it and opens its detail.
		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_RandomEnemyList);
		Packets.Group(pb, 1);
		Enemy(pb, 502, Main.gPlayer.gAccount.UID, 500, 500, 0);
		pb.Write(false);
		Packets.Run(pb);
		Assert.Equal("A strong enemy appears: Raider Lv 7", ui.panelStrongEnemyAnim.labelEnemy.text);
		Assert.True(ui.panelBossDetailGO.activeSelf);
		Assert.Equal("Raider Lv 7  HP 500/500  found by Ayla", ui.panelBossDetail.labelEnemy.text);
		Assert.Equal(2, Main.gPlayer.sProcessingEnemyMap.Count);

		pb = PacketBuff.CreateInstance();
		pb.WritePackHeader((ushort)RPC_RTPRandomEnemy_Enum.RPC_RTPRandomEnemy_UP_STATE);
		pb.Write(new RPCNetID { srvId = 1, objId = 0x50000000u | 502 });
		pb.Write(new RPCMask { low = 1UL << 4 });
		pb.Write(120u); pb.Write(500u);
		Packets.Run(pb);
		Assert.Equal("Raider Lv 7  HP 120/500  found by Ayla", ui.panelBossDetail.labelEnemy.text);
		Assert.Contains("Raider Lv 7  HP 120/500  found by Ayla", ui.panelBossList.labelList.text);

		pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GetRandomEnemyDetail);
		pb.Write(502u);
		Packets.Group(pb, 1);
		Packets.Head(pb, (ushort)RPC_RTPRandomEnemyRecord_Enum.RTPRandomEnemyRecord_CLASSID, 0x50000006u, 1, 2, 3, 4);
		pb.Write(502u); pb.Write(2u); pb.Write("Bren"); pb.Write((byte)1); pb.Write(380u); pb.Write((ushort)2);
		Packets.Run(pb);
		Assert.Equal("Bren: 380 damage in 2 attacks", ui.panelBossDetail.labelHitList.text);

		// Result 3 keeps the detail open, result 1 closes it.
		foreach (byte result in new byte[] { 3, 1 })
		{
			pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_DoAttackRandomEnemy);
			pb.Write(502u); pb.Write(result);
			Packets.Run(pb);
			Assert.Equal(result == 3, ui.panelBossDetailGO.activeSelf);
			Assert.Equal(Client.Text("MSG_BOSS_ATTACK_MESSAGE_" + result), Client.PopUp());
		}

		ui.panelBossHelpGO.SetActive(true);
		pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GetHelper);
		pb.Write(new List<uint> { 2 }); pb.Write(new List<string> { "Bren" }); pb.Write(new List<uint> { 1002 }); pb.Write(3001u);
		Packets.Run(pb);
		Assert.Equal("Bren (Mira)", ui.panelBossHelp.labelList.text);
		Assert.Equal("First Strike", ui.panelBossHelp.labelSkill.text);
	}

	[Fact]
	public void RankingPageListsPlayersFromItsFirstRank()
	{
		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GetRankingList);
		pb.Write((byte)1); pb.Write(2u); pb.Write(0u); pb.Write(1u); pb.Write(2u);
		Packets.Group(pb, 2);
		Friend(pb, 0x50000007u, 2, "Bren", 4, 190);
		Friend(pb, 0x50000008u, 1, "Ayla", 5, 150);
		Packets.Run(pb);
		Assert.Equal("Your rank: 2 of 2", ui.panelRankList.labelMyRank.text);
		Assert.Equal("1. Bren  Lv 4  Renown 190\n2. Ayla  Lv 5  Renown 150", ui.panelRankList.labelList.text);
	}

	static void Run(RPC_Player_Enum rpc, Action<PacketBuff> args)
	{
		PacketBuff pb = Packets.ToPlayer(rpc);
		args(pb);
		Packets.Run(pb);
	}

	[Fact]
	public void NameChangeStartingPartnerAndTutorialSteps()
	{
		Run(RPC_Player_Enum.RPC_Player_CB_SelectCharacter, pb => pb.Write(new List<uint> { 1001, 1002 }));
		Assert.True(ui.panelChangeNameGO.activeSelf);
		Assert.Equal("Arden / Mira", ui.panelChangeName.labelPartners.text);

		Run(RPC_Player_Enum.RPC_Player_CB_ChangeName, pb => pb.Write((byte)5));
		Assert.True(ui.panelChangeName.panelChangeNamePopUp.activeSelf);
		Assert.Equal(Client.Text("MSG_CHAR_CREATE_NICKNAME_TOO_LONG"), Client.PopUp());
		Main.instance.popUpBox.SetActive(false);
		ui.panelChangeName.panelChangeNamePopUp.SetActive(false);
		Run(RPC_Player_Enum.RPC_Player_CB_ChangeName, pb => pb.Write((byte)3));
		Assert.False(ui.panelChangeName.panelChangeNamePopUp.activeSelf);
		Assert.Null(Client.PopUp());

		Run(RPC_Player_Enum.RPC_Player_CB_GetStartCharacter, pb => pb.Write((byte)1));
		Assert.False(ui.panelChangeNameGO.activeSelf);
		Assert.False(Main.gPlayer.TutorialCompleted);
		Assert.Equal(TutorialState.To_Mission_Page, ui.panelTutorial.state);
		Assert.Equal("Tutorial step 1: To Mission Page", ui.panelTutorial.labelStep.text);

		// A reply the tutorial waits for moves it one step on.
		Run(RPC_Player_Enum.RPC_Player_CB_PKList, pb => Packets.Group(pb, 0));
		Assert.Equal(TutorialState.Mission_Induction_Normal, ui.panelTutorial.state);

		Run(RPC_Player_Enum.RPC_Player_CB_PerformNewbieAction, pb => pb.Write((uint)TutorialState.Wait_Second_Battle_Complete));
		Assert.Equal((int)TutorialState.Wait_Second_Battle_Complete, Main.gPlayer.ServerTutorialStep);
		ui.panelTutorial.TutorialPartnerGet();
		Assert.Equal(TutorialState.Wait_Second_Battle_Complete, ui.panelTutorial.state);
		ui.panelTutorial.TutorialBattleCompleted();
		Assert.Equal(TutorialState.Confirm_Level_Up, ui.panelTutorial.state);

		Run(RPC_Player_Enum.RPC_Player_CB_PerformNewbieAction, pb => pb.Write(0u));
		Assert.True(Main.gPlayer.TutorialCompleted);
		Assert.False(ui.panelTutorialGO.activeSelf);
		Assert.Equal(TutorialState.All_Tutorial_Finished, ui.panelTutorial.state);
		ui.panelTutorial.NextTutorial();
		Assert.Equal(TutorialState.All_Tutorial_Finished, ui.panelTutorial.state);
	}

	[Fact]
	public void EventWindowsStartAndEndOnTheServerClockAndCollectionsCountOnce()
	{
		// The login's account sync is in (the server's own event window follows it): Player.Update counts time only with an account.
		Client.RunUntil(() => Main.gPlayer.isEventProcessing(1));
		uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		Run(RPC_Player_Enum.RPC_Player_CB_SynEventTime, pb =>
		{
			pb.Write(new List<ushort> { 7, 8 }); pb.Write(new List<uint> { now - 60, now + 100 }); pb.Write(new List<uint> { now + 60, now + 200 });
		});
		Assert.True(Main.gPlayer.isEventProcessing(7));
		Assert.False(Main.gPlayer.isEventProcessing(8));

		List<string> fired = new List<string>();
		Action<uint> start = t => fired.Add("start " + t), end = t => fired.Add("end " + t);
		Player.gameEventStartEvent += start;
		Player.gameEventEndEvent += end;
		try
		{
			Main.SetServerTime(now + 150);
			Engine.Run(60);
			Assert.Equal(new[] { "end 7", "start 8" }, fired);
		}
		finally
		{
			Player.gameEventStartEvent -= start;
			Player.gameEventEndEvent -= end;
			Main.SetServerTime(now);
		}

		int partners = Main.gPlayer.partnerCardCollectNum, items = Main.gPlayer.itemCardCollectNum;
		Run(RPC_Player_Enum.RPC_Player_CB_CollectionList, pb =>
		{
			pb.Write(new List<uint> { 1001, 1001, 2001, 9999 }); pb.Write(new List<ushort> { 0, 0, 1, 0 });
		});
		Assert.Equal(partners + 1, Main.gPlayer.partnerCardCollectNum);
		Assert.Equal(items + 1, Main.gPlayer.itemCardCollectNum);
	}
}
