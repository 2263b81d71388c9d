// The game server stand-in: the guild frames (CB_SynGuild, CB_SynGuildMember, CB_SynNoGuild and the replies to
// the guild requests). Each guild object is a new object to the client, so it goes out with a fresh net id.
using System;
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		public static byte[] SynNoGuild(Account account)
		{
			return Seal(Begin(RPC_Player_Enum.RPC_Player_CB_SynNoGuild, account));
		}

		// With the war the guild fights (null: none): bit 13 the guild attacked, 14-23 its guard posts (the
		// guard, 1 once taken, name, level, renown), 24 the war's start (at once).
		public static byte[] SynGuild(Account account, AccountStore.Guild g, uint netId, AccountStore.War war, AccountStore store)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynGuild, account);
			WriteGuild(pb, g, netId, 24);
			AccountStore.Guild enemy = war == null ? null : store.FindGuild(war.defender);
			pb.Write(enemy == null ? 0u : enemy.uid);
			pb.Write(enemy == null ? "" : enemy.name);
			pb.Write(enemy == null ? (ushort)0 : enemy.level);
			for (byte post = 1; post <= PanelGuild.GUARD_POSTS; ++post)
			{
				AccountStore.Member m = enemy == null ? null : enemy.members.Find(x => x.defPost == post);
				Account guard = m == null ? null : store.FindByUid(m.uid);
				pb.Write(guard == null ? 0u : guard.uid);
				pb.Write((byte)(guard != null && war.taken.Contains(post) ? 1 : 0));
				pb.Write(guard == null ? "" : guard.nickName);
				pb.Write(guard == null ? 0u : guard.LV);
				pb.Write(guard == null ? 0u : guard.renown);
			}
			pb.Write(0u);
			return Seal(pb);
		}

		// Type 0 = the whole member list, 1 = members added or changed, 2 = members gone.
		public static byte[] SynGuildMember(Account account, byte type, AccountStore.Guild g, List<AccountStore.Member> members, AccountStore store)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynGuildMember, account);
			pb.Write(type);
			Group(pb, members, m => WriteGuildMember(pb, g.uid, m, store.FindByUid(m.uid), store.NewNetId()));
			return Seal(pb);
		}

		// The replies that carry only a result (0 = done): CB_GuildCreate, CB_GuildApply, CB_GuildEditPost,
		// CB_GuildEditInfoMsg.
		public static byte[] GuildResult(Account account, RPC_Player_Enum rpcId, byte result)
		{
			PacketBuff pb = Begin(rpcId, account);
			pb.Write(result);
			return Seal(pb);
		}

		public static byte[] GuildMemberFunction(Account account, uint targetId, byte action, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildMemberFunction, account);
			pb.Write(targetId);
			pb.Write(action);
			pb.Write(result);
			return Seal(pb);
		}

		// RTPGuildInvite_Client, bits 1..6: one a pending application.
		public static byte[] GuildGetApplyList(Account account, uint guildUid, List<AccountStore.Application> applications, AccountStore store)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildGetApplyList, account);
			Group(pb, applications, x =>
			{
				Account applicant = store.FindByUid(x.uid);
				Head(pb, (ushort)RPC_RTPGuildInvite_Enum.RTPGuildInvite_CLASSID, store.NewNetId(), 6);
				pb.Write(guildUid);
				pb.Write(x.uid);
				pb.Write(applicant.nickName);
				pb.Write(applicant.LV);
				pb.Write(applicant.renown);
				pb.Write(x.msg);
				pb.Write(x.createTime);
			});
			return Seal(pb);
		}

		// RTPGuildHistory_Client, bits 1..3: the entries after the lastNo shown.
		public static byte[] GuildHistory(Account account, uint lastNo, List<AccountStore.Record> entries, Func<uint> newNetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildHistory, account);
			pb.Write(lastNo);
			Group(pb, entries, h =>
			{
				Head(pb, (ushort)RPC_RTPGuildHistory_Enum.RTPGuildHistory_CLASSID, newNetId(), 3);
				pb.Write((byte)0);
				pb.Write(h.msg);
				pb.Write(h.time);
			});
			return Seal(pb);
		}

		// Type 0 = the whole board, 1 = new posts.
		public static byte[] GuildSendChatMsg(Account account, byte type, List<AccountStore.Record> posts)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildSendChatMsg, account);
			pb.Write(type);
			pb.Write(posts.ConvertAll(p => p.time));
			pb.Write(posts.ConvertAll(p => p.name));
			pb.Write(posts.ConvertAll(p => p.msg));
			return Seal(pb);
		}

		// RTPGuildMember_Client, bits 1..9, the member's name, level, renown and icon from its account.
		static void WriteGuildMember(PacketBuff pb, uint guildUid, AccountStore.Member m, Account a, uint netId)
		{
			Head(pb, (ushort)RPC_RTPGuildMember_Enum.RTPGuildMember_CLASSID, netId, 9);
			pb.Write(guildUid);
			pb.Write(m.uid);
			pb.Write(a.nickName);
			pb.Write(a.LV);
			pb.Write(a.renown);
			pb.Write(a.headIconID);
			pb.Write(a.updateTime);
			pb.Write(m.post);
			pb.Write(m.resource);
			pb.Write(m.accResource);
			pb.Write(m.defPost);
		}
	}
}
