using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;
using Xunit;

// The main panels and the event windows: server packets run on the
// logged-in demo player ("Ayla", team 101/102/103), then the panels' labels and the player's state.
public class MainPanelsTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;
	UIManager ui;

	public MainPanelsTests(ServerProcess server)
	{
		m_Server = server;
		ui = Client.LogIn(m_Server);
	}

	public void Dispose()
	{
		Client.Stop();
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
		// The main menu can come up before the account and team syncs of the login.
		Client.RunUntil(() => ui.panelUpperInfo.labelName.text != "" && ui.panelMainPartner.labelTeam.text != "");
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

	static void Run(RPC_Player_Enum rpc, Action<PacketBuff> args)
	{
		PacketBuff pb = Packets.ToPlayer(rpc);
		args(pb);
		Packets.Run(pb);
	}

	[Fact]
	public void EventWindowsStartAndEndOnTheServerClock()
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
	}
}
