// The game server stand-in: the replies to the friend and mail requests.
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		public static byte[] SendFriendRequest(Account account, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SendFriendRequest, account);
			pb.Write(result);
			return Seal(pb);
		}

		public static byte[] AcceptFriendRequest(Account account, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_AcceptFriendRequest, account);
			pb.Write(result);
			return Seal(pb);
		}

		// notify: the player who asked (a pop-up); the friend gone, 0 when none was.
		public static byte[] DeleteFriend(Account account, bool notify, uint targetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DeleteFriend, account);
			pb.Write(notify);
			pb.Write(targetId);
			return Seal(pb);
		}

		public static byte[] GetMailAttachment(Account account, uint mailId, bool success, List<uint> types, List<uint> ids, List<uint> counts)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GetMailAttachment, account);
			pb.Write(mailId);
			pb.Write(success);
			pb.Write(types);
			pb.Write(ids);
			pb.Write(counts);
			return Seal(pb);
		}

		// A CommonEnum.MailReplyEnum value; 3 = sent.
		public static byte[] MailSent(Account account, ushort result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_MailSent, account);
			pb.Write(result);
			return Seal(pb);
		}

		// RTPMail_Client's update of bit 2, the mail's info (its attachment taken).
		public static byte[] MailInfo(Account.Mail mail)
		{
			PacketBuff pb = Update((ushort)RPC_RTPMail_Enum.RPC_RTPMail_UP_STATE, mail.netId, 2);
			WriteMailInfo(pb, mail);
			return Seal(pb);
		}

		// RTPFriend_Client's update of bits 3 and 4 on the friend object of that player: its level and renown.
		public static byte[] FriendUpdate(Account friend)
		{
			PacketBuff pb = Update((ushort)RPC_RTPFriend_Enum.RPC_RTPFriend_UP_STATE, friend.friendNetId, 3, 4);
			pb.Write(friend.LV);
			pb.Write(friend.renown);
			return Seal(pb);
		}
	}
}
