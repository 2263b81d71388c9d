/*
 * Checks that a stored login reaches the synced player, and that a kick from the server returns to
 * the login scene with a new Main. Also checks that the packet path drops a corrupted sealed
 * packet but still delivers the next one. The first two tests run a client against the server
 * process; the last resets Engine, expands a seeded random key with AES.KeyExpansion and feeds
 * LocalRPCManager packets sealed by hand.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Dradenia.Network;
using UnityEngine;
using Xunit;

// The start: Main against the server stand-in, and the protocol under it.
public class StartTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public StartTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	[Fact]
	public void StoredLoginSyncsThePlayer()
	{
		Client.Start(m_Server, "demo", "demo123");
		Client.RunUntil(() => Main.gPlayer.gAccount != null && Main.gPlayer.sItemMap.Count > 0);

		Assert.Equal("Ayla", Main.gPlayer.gAccount.nickName);
		Assert.Same(Main.gGlobal.gPlayer, Main.gPlayer);
		Assert.Equal(3, Main.gPlayer.sPartnerMap.Count);
		Assert.Equal(2, Main.gPlayer.sItemMap.Count);
		// The login UI root is gone once the stored login has gone through.
		Assert.False(GameObject.Find("LoginUIRoot"));
	}

	[Fact]
	public void ServerLogoutReturnsToLogin()
	{
		Client.Start(m_Server, "bren", "bren123");
		Client.RunUntil(() => Main.gPlayer.gAccount != null);

		// The console logout command kicks bren, and the client shows the relogin pop-up.
		m_Server.Command("logout bren");
		Client.RunUntil(() => Main.instance.popUpBox.activeSelf);
		Assert.Equal(Client.Text("MSG_RELOGIN_KICK"), Main.instance.popUpBoxLabel.text);
		Main oldMain = Main.instance;
		// OK on the kick pop-up reloads the login scene, so after one frame Main.instance is a new
		// object.
		Main.instance.SendMessage("OnPopUpBoxOK");
		Engine.Frame();
		Assert.NotSame(oldMain, Main.instance);
		Assert.Equal(Main.LOGIN_SCENE, Application.loadedLevelName);
	}

	// A sealed packet as the server sends it, framed the way SocketTCP hands it on.
	static PacketBuff Sealed(List<string> text, List<ushort> types, bool corrupt)
	{
		PacketBuff pb = PacketBuff.CreateInstance();
		pb.WritePackHeader((ushort)RPC_MessageService_Enum.RPC_MessageService_CB_ReciveMessage);
		pb.Write(text);
		pb.Write(types);
		pb.WritePackSize();
		MiddleFilter.Seal(ref pb);
		// After Seal, the corrupt case flips one byte near the end of the sealed data with 0x5A.
		if (corrupt)
			pb.GetData()[pb.GetSize() - 2] ^= 0x5A;
		PacketBuff received = PacketBuff.CreateInstance();
		// Copies into a buffer whose capacity equals its size, with the cursor placed past the
		// buffer header, as received packets are handed on.
		received.SetData(pb.GetData(), pb.GetSize(), pb.GetSize());
		received.SetCursor(PacketBuff.BUFFER_HEADER_SIZE);
		return received;
	}

	[Fact]
	public void CorruptedPacketIsDropped()
	{
		Engine.Reset();
		new Global();
		byte[] key = new byte[256];
		// A fixed seed gives the same key on every run, and the key is expanded before any packet
		// is sealed.
		new System.Random(7).NextBytes(key);
		AES.KeyExpansion(key, 256);
		LocalRPCManager rpc = LocalRPCManager.GetInstance();

		rpc.AddNetworkPacketBuff(Sealed(new List<string> { "bad" }, new List<ushort> { 1 }, true));
		rpc.AddNetworkPacketBuff(Sealed(new List<string> { "good" }, new List<ushort> { 1 }, false));
		// Runs the queued packets every 10 ms, at most 100 times, until a message arrives; only
		// "good" may arrive, which shows the bad packet was dropped without stopping the queue.
		for (int i = 0; i < 100 && Main.gGlobal.horseLightMsgListLoop.Count == 0; ++i)
		{
			Thread.Sleep(10);
			rpc.ExecutePacketBuff();
		}
		Assert.Equal(new List<string> { "good" }, Main.gGlobal.horseLightMsgListLoop);
	}
}
