// The game server stand-in: the frames of the guild shop, the guild quests and the guild war, written as the
// client's Player_Client reads them.
using System;
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		// Each shop row the guild bought, with the seconds before it can be bought again.
		public static byte[] SynGuildItemList(Account account, List<uint> itemIds, List<uint> coolDowns)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynGuildItemList, account);
			pb.Write(itemIds);
			pb.Write(coolDowns);
			return Seal(pb);
		}

		// The result (0 = bought), the shop row, what it gave (type 1 a partner, 2 an item) and its cool-down.
		public static byte[] GuildItemBuy(Account account, byte result, uint itemId, List<uint> idTypes, List<uint> ids, uint coolDown)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildItemBuy, account);
			pb.Write(result);
			pb.Write(itemId);
			pb.Write(idTypes);
			pb.Write(ids);
			pb.Write(coolDown);
			return Seal(pb);
		}

		public static byte[] GuildQuestRewards(Account account, uint guildExp, uint bonusGuildExp, uint partnerId, uint itemId, byte rewardType)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildQuestRewards, account);
			pb.Write(guildExp);
			pb.Write(bonusGuildExp);
			pb.Write(partnerId);
			pb.Write(itemId);
			pb.Write(rewardType);
			return Seal(pb);
		}

		public static byte[] GuildGetBattleTargetList(Account account, List<AccountStore.Guild> guilds, Func<uint> newNetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildGetBattleTargetList, account);
			Group(pb, guilds, g => WriteGuild(pb, g, newNetId()));
			return Seal(pb);
		}

		// The result (0 = the battle follows) and the resources the attack won.
		public static byte[] GuildBattleAttack(Account account, byte result, uint resGet)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildBattleAttack, account);
			pb.Write(result);
			pb.Write(resGet);
			return Seal(pb);
		}

		// RTPGuildBattleRecord_Client, bits 1..4: a war of the guild, its side in it (0 attacker, 1 defender),
		// the other guild and the marks.
		public static byte[] GuildGetBattleHistory(Account account, uint guildUid, List<AccountStore.War> wars, AccountStore store, Func<uint> newNetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildGetBattleHistory, account);
			Group(pb, wars, w =>
			{
				AccountStore.Guild other = store.FindGuild(w.attacker == guildUid ? w.defender : w.attacker);
				Head(pb, (ushort)RPC_RTPGuildBattleRecord_Enum.RTPGuildBattleRecord_CLASSID, newNetId(), 4);
				pb.Write(w.uid);
				pb.Write(guildUid);
				pb.Write((byte)(w.attacker == guildUid ? 0 : 1));
				pb.Write(other.uid);
				pb.Write(other.name);
				pb.Write(other.level);
				pb.Write(w.attackerMark);
				pb.Write(w.defenderMark);
				pb.Write((byte)0);
				pb.Write(0u);
				pb.Write(w.startTime);
			});
			return Seal(pb);
		}
	}
}
