/*
 * Exercises PacketBuff, NetGroup and LocalRPCManager without a server: each test writes a packet,
 * reopens its bytes as if they had been received, and reads them back. Reopen copies data, size
 * and capacity into a new buffer and places the cursor after the buffer header, so reading starts
 * at the RPC header and then the context.
 */
using System;
using System.Collections.Generic;
using Dradenia.Network;
using Xunit;

// The packet layer as the game uses it: frames, object groups and RPC routing.
public class PacketLayerTests
{
	public PacketLayerTests()
	{
		// Another test may already have set Main.gGlobal; it is only created when it is missing.
		if (Main.gGlobal == null)
			Main.gGlobal = new Global();
	}

	static PacketBuff Reopen(PacketBuff written)
	{
		PacketBuff pb = new PacketBuff();
		pb.SetData(written.GetData(), written.GetSize(), written.GetCapacity());
		pb.SetCursor(PacketBuff.BUFFER_HEADER_SIZE);
		return pb;
	}

	[Fact]
	public void FrameReadsBackWhatWasWritten()
	{
		PacketBuff pb = PacketBuff.CreateInstance();
		pb.WritePackHeader(2328);
		pb.Write(0x01020304u);
		pb.Write("ab");
		// A null string is written and then read back as an empty string, as the later assert
		// shows.
		pb.Write((string)null);
		pb.Write(true);
		pb.Write((byte)7);
		pb.Write(new List<uint> { 5, 6 });
		pb.WritePackSize();

		// After WritePackSize, the first two bytes hold the total size, read here with
		// BitConverter as a 16-bit value.
		Assert.Equal(pb.GetSize(), BitConverter.ToUInt16(pb.GetData(), 0));
		PacketBuff rd = Reopen(pb);
		RPCHeader header = new RPCHeader();
		// The RPC header and then the context are read before the body, in that order.
		rd.Read(ref header);
		RPCContext context = new RPCContext();
		rd.Read(ref context);
		uint ip = 0; string name = null; string none = null; bool flag = false; byte b = 0; List<uint> list = new List<uint>();
		rd.Read(ref ip);
		rd.Read(ref name);
		rd.Read(ref none);
		rd.Read(ref flag);
		rd.Read(ref b);
		rd.Read(ref list);
		Assert.Equal(2328, header.RPCID);
		Assert.Equal(0x01020304u, ip);
		Assert.Equal("ab", name);
		Assert.Equal("", none);
		Assert.True(flag);
		Assert.Equal(7, b);
		Assert.Equal(new List<uint> { 5, 6 }, list);
	}

	[Fact]
	public void GroupBuildsConcreteObjectsWithTheirAttributes()
	{
		PacketBuff pb = PacketBuff.CreateInstance();
		pb.WritePackHeader(37144);
		// Group writes the object count of 2; each Head then starts an object with its class id
		// and object id, and the fields that follow belong to that class.
		Packets.Group(pb, 2);
		Packets.Head(pb, GlobalDefine.objClassId_RTPFriend, 9001, 1, 2);
		pb.Write(77u);
		pb.Write(78u);
		pb.Write("Ayla");
		Packets.Head(pb, GlobalDefine.objClassId_GuildMember, 9002, 2, 7);
		pb.Write("Bren");
		pb.Write((byte)1);
		pb.WritePackSize();

		PacketBuff rd = Reopen(pb);
		rd.Read(ref rd.header);
		rd.Read(ref rd.context);
		NetGroup grp = new NetGroup();
		// Reading the group creates an RTPFriend and an RTPGuildMember from their class ids, and
		// each object reads its own fields.
		rd.Read(ref grp);

		Assert.Equal(2, grp.GetCount());
		RTPFriend friend = Assert.IsType<RTPFriend>(grp.GetChild(0));
		Assert.Equal(77u, friend.UID);
		Assert.Equal("Ayla", friend.nickName);
		RTPGuildMember member = Assert.IsType<RTPGuildMember>(grp.GetChild(1));
		Assert.Equal("Bren", member.nickName);
		Assert.Equal(1, member.post);
	}

	[Fact]
	public void DoProcessRoutesObjectRpcAndDropsUnknownRange()
	{
		RTPFriend friend = new RTPFriend();
		RPCNetID id = new RPCNetID();
		id.srvId = 1;
		id.objId = 9100;
		LocalRPCManager rpc = LocalRPCManager.GetInstance();
		// Registers the friend under object id 9100, so that an RPC with that id reaches it.
		rpc.Register(friend, id);

		PacketBuff pb = PacketBuff.CreateInstance();
		pb.WritePackHeader((ushort)RPC_RTPFriend_Enum.RPC_RTPFriend_UP_STATE);
		Packets.Body(pb, 9100, 3);
		pb.Write((ushort)42);
		pb.WritePackSize();
		PacketBuff rd = Reopen(pb);
		rd.Read(ref rd.header);
		rd.Read(ref rd.context);

		rpc.DoProcess(rd.header.RPCID, rd);
		// The ushort in the UP_STATE body sets LV to 42.
		Assert.Equal(42, friend.LV);

		friend.LV = 1;
		PacketBuff outside = Reopen(pb);
		outside.Read(ref outside.header);
		outside.Read(ref outside.context);
		// The same body under RPC id 30300, outside the routed range, leaves LV at 1.
		rpc.DoProcess(30300, outside);
		Assert.Equal(1, friend.LV);
		// Unregisters the friend so the shared manager keeps no leftover object for later tests.
		rpc.UnRegister(friend);
	}
}
