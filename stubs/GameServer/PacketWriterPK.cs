// The game server stand-in: the frames of the PK, the duels, the defence team, the ranking and the strong
// enemies, written as the client's Player_Client reads them.
using System;
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		// CB_PreFightResult: an RTPPreFightResult, bits 1..5 (no item to win), then the target's name, renown, icon.
		public static byte[] PreFightResult(Account account, (uint winExp, uint loseExp, uint winMoney, uint loseMoney, uint winRenown, uint loseRenown) s, Account target, uint netId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_PreFightResult, account);
			Head(pb, (ushort)RPC_RTPPreFightResult_Enum.RTPPreFightResult_CLASSID, netId, 5);
			pb.Write(s.winExp);
			pb.Write(s.loseExp);
			pb.Write(s.winMoney);
			pb.Write(s.loseMoney);
			pb.Write(s.winRenown);
			pb.Write(s.loseRenown);
			pb.Write(false);
			pb.Write(false);
			pb.Write(0u);
			pb.Write(target.nickName);
			pb.Write(target.renown);
			pb.Write(target.headIconID);
			return Seal(pb);
		}

		// A refused fight: 1 not a friend, 2 under truce, 3 no duels left, 4 no such player, 5 not in the guild.
		public static byte[] DoFight(Account account, byte resultCode)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DoFight, account);
			pb.Write(resultCode);
			return Seal(pb);
		}

		// What a fight brought; no second fight is offered.
		public static byte[] PKBattleResult(Account account, byte battleType, bool win, uint moneyChange, string enemyName, uint rewardItemId, uint renown, uint exp)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_PKBattleResult, account);
			pb.Write(battleType);
			pb.Write(win);
			pb.Write(moneyChange);
			pb.Write(enemyName);
			pb.Write(rewardItemId);
			pb.Write(renown);
			pb.Write(exp);
			pb.Write(false);
			return Seal(pb);
		}

		public static byte[] StackItemPKList(Account account, List<Account> players, uint itemId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_StackItemPKList, account);
			Group(pb, players, f => WriteFriend(pb, f));
			pb.Write(itemId);
			return Seal(pb);
		}

		// 1 = set.
		public static byte[] SetEnableDefendTeam(Account account, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SetEnableDefendTeam, account);
			pb.Write(result);
			return Seal(pb);
		}

		// A page of the ranking: its type, the player's rank, when it was made, the page's first rank, the
		// number ranked, then the page's players.
		public static byte[] GetRankingList(Account account, byte type, uint curRanking, uint updateTime, uint ranking, uint total, List<Account> players)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GetRankingList, account);
			pb.Write(type);
			pb.Write(curRanking);
			pb.Write(updateTime);
			pb.Write(ranking);
			pb.Write(total);
			Group(pb, players, f => WriteFriend(pb, f));
			return Seal(pb);
		}

		// The hit list of a strong enemy: RTPRandomEnemyRecord_Client, bits 1..4, a record an attacker.
		public static byte[] GetRandomEnemyDetail(Account account, uint uid, List<Account.Hit> hits, Func<uint> newNetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GetRandomEnemyDetail, account);
			pb.Write(uid);
			Group(pb, hits, h =>
			{
				Head(pb, (ushort)RPC_RTPRandomEnemyRecord_Enum.RTPRandomEnemyRecord_CLASSID, newNetId(), 4);
				pb.Write(uid);
				pb.Write(h.acctId);
				pb.Write(h.nickName);
				pb.Write((byte)0);
				pb.Write(h.damage);
				pb.Write(h.count);
			});
			return Seal(pb);
		}

		// 0 = the battle follows; 1 defeated already, 4 no such enemy, 5 no team.
		public static byte[] DoAttackRandomEnemy(Account account, uint uid, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DoAttackRandomEnemy, account);
			pb.Write(uid);
			pb.Write(result);
			return Seal(pb);
		}

		// The helpers (uid, name, leading partner) and the general skill.
		public static byte[] GetHelper(Account account, List<uint> ids, List<string> names, List<uint> charIds, uint skill)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GetHelper, account);
			pb.Write(ids);
			pb.Write(names);
			pb.Write(charIds);
			pb.Write(skill);
			return Seal(pb);
		}
	}
}
