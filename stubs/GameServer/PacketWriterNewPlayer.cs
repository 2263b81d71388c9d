// The game server stand-in: stands in for the server's new-player replies (start characters, name,
// start partner, tutorial step).
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		public static byte[] SelectCharacter(Account account, List<uint> charSelects)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SelectCharacter, account);
			pb.Write(charSelects);
			return Seal(pb);
		}

		public static byte[] ChangeName(Account account, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_ChangeName, account);
			pb.Write(result);
			return Seal(pb);
		}

		public static byte[] GetStartCharacter(Account account, byte success)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GetStartCharacter, account);
			pb.Write(success);
			return Seal(pb);
		}

		public static byte[] PerformNewbieAction(Account account, uint step)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_PerformNewbieAction, account);
			pb.Write(step);
			return Seal(pb);
		}
	}
}
