using System;
using Dradenia.Network;

// Server packets for handler tests, built as the server stand-in builds them and run through
// LocalRPCManager.DoProcess as the main thread runs decoded packets.
public static class Packets
{
	// A Player RPC addressed to the logged-in player: header, context and the player's net id; the
	// caller writes the arguments.
	public static PacketBuff ToPlayer(RPC_Player_Enum rpcId)
	{
		PacketBuff pb = PacketBuff.CreateInstance();
		pb.WritePackHeader((ushort)rpcId);
		pb.Write(Main.gPlayer.m_netId);
		return pb;
	}

	// Writes an object head (class id, net id, mask of the given bits); the caller writes the
	// attribute blocks of those bits in the order UpdateAttribute reads them.
	public static void Head(PacketBuff pb, ushort classId, uint objId, params int[] bits)
	{
		pb.Write(classId);
		Body(pb, objId, bits);
	}

	// An object body without its class id (as an UP_STATE carries it): net id and mask.
	public static void Body(PacketBuff pb, uint objId, params int[] bits)
	{
		RPCNetID id = new RPCNetID();
		id.srvId = 1;
		id.objId = objId;
		pb.Write(id);
		RPCMask mask = new RPCMask();
		foreach (int bit in bits)
		{
			if (bit < 64)
				mask.low |= 1UL << bit;
			else
				mask.high |= 1UL << (bit - 64);
		}
		pb.Write(mask);
	}

	// An empty NetGroup head and the count; the caller writes the children.
	public static void Group(PacketBuff pb, int count)
	{
		Head(pb, 0, 0);
		pb.Write((ushort)count);
	}

	public static void Run(PacketBuff written)
	{
		written.WritePackSize();
		PacketBuff pb = new PacketBuff();
		pb.SetData(written.GetData(), written.GetSize(), written.GetCapacity());
		pb.SetCursor(PacketBuff.BUFFER_HEADER_SIZE);
		pb.Read(ref pb.header);
		pb.Read(ref pb.context);
		LocalRPCManager.GetInstance().DoProcess(pb.header.RPCID, pb);
	}
}
