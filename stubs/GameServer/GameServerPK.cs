// The game server stand-in: the PK (forecast and fight, also for an item), the duels with a friend or a guild
// member, the defence team, the ranking and the strong enemies (hit list, attacks, helpers).
using System;
using System.Collections.Generic;
using System.Linq;
using Dradenia.Network;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// CB_DoFight's refusals.
		const byte FIGHT_NOT_FRIEND = 1, FIGHT_PROTECTED = 2, FIGHT_DAY_LIMIT = 3, FIGHT_NO_PLAYER = 4, FIGHT_NOT_GUILD = 5;

		// The forecast of a fight against another player (its battle type changes nothing here).
		void OnPreFightGetResult(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			pb.Read(ref uid);
			Account target = Other(c, uid);
			if (target == null)
				c.Send(PacketWriter.DoFight(c.account, FIGHT_NO_PLAYER));
			else
				c.Send(PacketWriter.PreFightResult(c.account, Stakes(c.account, target), target, m_Store.NewNetId()));
		}

		// A PK from the list; with an item, a win takes one of it from the target. A target under truce is
		// protected.
		void OnDoFight(Connection c, PacketBuff pb)
		{
			uint uid = 0, itemId = 0;
			pb.Read(ref uid);
			pb.Read(ref itemId);
			Account target = Other(c, uid);
			if (target == null || target.stopWarUntil > AccountStore.Now())
				c.Send(PacketWriter.DoFight(c.account, target == null ? FIGHT_NO_PLAYER : FIGHT_PROTECTED));
			else
				Fight(c, target, CommonEnum.BattleType.BATTLE_TYPE_PVP, itemId);
		}

		void OnDoFriendFight(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			pb.Read(ref uid);
			Account target = Other(c, uid);
			Duel(c, target, target == null || !c.account.friends.Contains(target.loginName) ? FIGHT_NOT_FRIEND : (byte)0);
		}

		// Only another member of the player's guild is fought.
		void OnDoGuildMemberFight(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			pb.Read(ref uid);
			Account target = Other(c, uid);
			Duel(c, target, target == null || target.guildUID == 0 || target.guildUID != c.account.guildUID ? FIGHT_NOT_GUILD : (byte)0);
		}

		// A duel uses one of the player's contests (contestNum).
		void Duel(Connection c, Account target, byte refusal)
		{
			RenewContests(c.account, AccountStore.Now());
			if (refusal == 0 && c.account.contestNum == 0)
				refusal = FIGHT_DAY_LIMIT;
			if (refusal != 0)
			{
				c.Send(PacketWriter.DoFight(c.account, refusal));
				return;
			}
			c.account.contestNum--;
			Fight(c, target, CommonEnum.BattleType.BATTLE_TYPE_CONTEST, 0);
		}

		// The day's contests come back at the first login or duel of a new day (UTC days, as the login reward).
		static void RenewContests(Account a, uint now)
		{
			if (a.contestDay != now / 86400)
				a.contestNum = a.contestsADay;
			a.contestDay = now / 86400;
		}

		Account Other(Connection c, uint uid)
		{
			return m_Store.accounts.Find(x => x.uid == uid && x != c.account);
		}

		// What a fight against the target brings: the stronger its defenders against the player's team, the
		// more a win gives and the less a loss costs (exp either way; money from the loser to the winner).
		static (uint winExp, uint loseExp, uint winMoney, uint loseMoney, uint winRenown, uint loseRenown) Stakes(Account a, Account target)
		{
			ulong own = Power(Battle.TeamFighters(a)), foe = Power(Battle.TeamFighters(target, true));
			uint share = (uint)(foe * 100 / Math.Max(1UL, own + foe));
			return (share, share / 4, (uint)(target.money * (ulong)share / 1000), (uint)(a.money * (ulong)(100 - share) / 1000), share / 5, (100 - share) / 10);
		}

		static ulong Power(List<Battle.Fighter> team)
		{
			ulong power = 0;
			foreach (Battle.Fighter f in team)
				power += f.str + f.arms;
			return power;
		}

		// The player's team against the target's defenders: the replay, then the forecast's stakes settled
		// (the player's exp, renown up on a win and down on a loss, the money; the renown to its online friends), and
		// the result.
		void Fight(Connection c, Account target, CommonEnum.BattleType type, uint itemId)
		{
			Account a = c.account;
			var s = Stakes(a, target);
			Battle b = FightTeams(c, target, type);
			Account loser = b.win ? target : a;
			uint money = Math.Min(b.win ? s.winMoney : s.loseMoney, loser.money);
			uint renown = b.win ? s.winRenown : Math.Min(s.loseRenown, a.renown);
			uint exp = b.win ? s.winExp : s.loseExp;
			loser.money -= money;
			(b.win ? a : target).money += money;
			a.renown = b.win ? a.renown + renown : a.renown - renown;
			a.exp += exp;
			uint now = AccountStore.Now();
			c.Send(PacketWriter.SynAccount(a, now));
			SendTo(target, PacketWriter.SynAccount(target, now));
			SendFriendUpdate(a);
			uint reward = b.win && itemId != 0 && TakeItem(target, itemId) ? itemId : 0;
			if (reward != 0)
				GiveCards(c, false, reward, 1);
			c.Send(PacketWriter.PKBattleResult(a, (byte)type, b.win, money, target.nickName, reward, renown, exp));
		}

		// The player's team against the target's defenders; the replay goes to the player.
		Battle FightTeams(Connection c, Account target, CommonEnum.BattleType type)
		{
			Battle b = Battle.Fight(Battle.TeamFighters(c.account), Battle.TeamFighters(target, true), OpeningSkill);
			c.Send(PacketWriter.BattleResult(c.account, b, (byte)type, target.nickName, m_Store.NewNetId));
			return b;
		}

		static bool Holds(Account a, uint itemId)
		{
			return a.stackItems.Exists(s => s.stackItemId == itemId && s.stack > 0) || a.items.Exists(i => i.itemId == itemId);
		}

		// One of the item leaves the account: from its stack, else one such item card, which leaves the team
		// seats that held it too; an online owner gets the syncs.
		bool TakeItem(Account a, uint itemId)
		{
			Account.StackItem s = a.stackItems.Find(x => x.stackItemId == itemId && x.stack > 0);
			Account.Item item = a.items.Find(x => x.itemId == itemId);
			if (s != null)
			{
				s.stack--;
				SendTo(a, PacketWriter.SynStackItemGrp(a, new List<Account.StackItem> { s }, false));
			}
			else if (a.items.Remove(item))
			{
				SendTo(a, PacketWriter.SynCardDeleteGrp(a, new List<uint>(), new List<uint> { item.uid }));
				if (LeaveTeams(a, new List<uint> { item.uid }))
					SendTo(a, PacketWriter.SynTeamFormationGrp(a, a.teams));
			}
			return s != null || item != null;
		}

		// The other players who hold the item.
		void OnGetStackItemPlayerList(Connection c, PacketBuff pb)
		{
			uint itemId = 0;
			pb.Read(ref itemId);
			c.Send(PacketWriter.StackItemPKList(c.account, m_Store.accounts.FindAll(a => a != c.account && Holds(a, itemId)), itemId));
		}

		void OnSetEnableDefendTeam(Connection c, PacketBuff pb)
		{
			bool enable = false;
			pb.Read(ref enable);
			c.account.enableDefendTeam = (byte)(enable ? 1 : 0);
			c.Send(PacketWriter.SynAccount(c.account, AccountStore.Now()));
			c.Send(PacketWriter.SetEnableDefendTeam(c.account, 1));
		}

		// Every account by level, then exp: the page of ten ranks that holds the asked rank, and the
		// player's own rank.
		void OnGetRankingList(Connection c, PacketBuff pb)
		{
			byte type = 0;
			uint rank = 0;
			pb.Read(ref type);
			pb.Read(ref rank);
			List<Account> ranked = m_Store.accounts.OrderByDescending(a => a.LV).ThenByDescending(a => a.exp).ToList();
			int first = (Math.Clamp((int)rank, 1, ranked.Count) - 1) / 10 * 10;
			c.Send(PacketWriter.GetRankingList(c.account, type, (uint)ranked.IndexOf(c.account) + 1, AccountStore.Now(), (uint)first + 1, (uint)ranked.Count, ranked.GetRange(first, Math.Min(10, ranked.Count - first))));
		}

		void OnGetRandomEnemyDetail(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			pb.Read(ref uid);
			Account.RandomEnemy e = c.account.randomEnemies.Find(x => x.uid == uid);
			c.Send(PacketWriter.GetRandomEnemyDetail(c.account, uid, e != null ? e.hits : new List<Account.Hit>(), m_Store.NewNetId));
		}

		void OnDoAttackRandomEnemy(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			pb.Read(ref uid);
			AttackRandomEnemy(c, uid, null);
		}

		void OnDoAttackRandomEnemyWithHelp(Connection c, PacketBuff pb)
		{
			uint uid = 0, helperUid = 0;
			pb.Read(ref uid);
			pb.Read(ref helperUid);
			AttackRandomEnemy(c, uid, Helpers(c.account).Find(h => h.uid == helperUid));
		}

		// The friends who have a team.
		List<Account> Helpers(Account a)
		{
			return a.friends.Select(m_Store.Find).Where(f => f != null && Battle.TeamFighters(f).Count > 0).ToList();
		}

		// The helpers, each with its leading partner, and the general skill: the player's leader's.
		void OnGetHelper(Connection c, PacketBuff pb)
		{
			List<Account> helpers = Helpers(c.account);
			List<Battle.Fighter> own = Battle.TeamFighters(c.account);
			c.Send(PacketWriter.GetHelper(c.account, helpers.ConvertAll(h => h.uid), helpers.ConvertAll(h => h.nickName), helpers.ConvertAll(h => Battle.TeamFighters(h)[0].id), own.Count > 0 ? OpeningSkill(own[0].id).Item1 : 0));
		}

		// The player's team, with a helper's leading card beside it, against the enemy's remaining HP; the
		// damage goes on the player's hit record. The enemy is synced, then the answer.
		void AttackRandomEnemy(Connection c, uint uid, Account helper)
		{
			Account a = c.account;
			Account.RandomEnemy e = a.randomEnemies.Find(x => x.uid == uid);
			List<Battle.Fighter> own = Battle.TeamFighters(a);
			byte result = (byte)(e == null ? 4 : e.curHp == 0 || e.battleState >= 2 ? 1 : own.Count == 0 ? 5 : 0);
			if (result != 0)
			{
				c.Send(PacketWriter.DoAttackRandomEnemy(a, uid, result));
				return;
			}
			Battle.Fighter help = helper != null ? Battle.TeamFighters(helper)[0] : null;
			if (help != null)
				own.Add(help);
			Battle b = Battle.Fight(own, new List<Battle.Fighter> { new Battle.Fighter { id = e.enemyId, str = e.str, arms = (e.curHp + 9) / 10 } }, OpeningSkill);
			uint hp = Math.Min(e.curHp, (uint)b.units[b.units.Count - 1].hp);
			Account.Hit hit = e.hits.Find(h => h.acctId == a.uid);
			if (hit == null)
				e.hits.Add(hit = new Account.Hit { acctId = a.uid, nickName = a.nickName });
			hit.damage += e.curHp - hp;
			hit.count++;
			e.curHp = hp;
			e.battleState = (byte)(hp == 0 ? 2 : 1);
			RTPEnemyCharCSV row = Main.gGlobal.gCSVManager.m_rtpEnemyCharData.GetRTPEnemyCharData(e.enemyId);
			c.Send(PacketWriter.BattleResult(a, b, (byte)CommonEnum.BattleType.BATTLE_TYPE_SNATCH, row != null ? row.enemy_Name : "", m_Store.NewNetId, helper != null ? helper.uid : 0, help != null ? help.id : 0));
			c.Send(PacketWriter.RandomEnemyList(a, new List<Account.RandomEnemy> { e }, false));
			c.Send(PacketWriter.DoAttackRandomEnemy(a, uid, 0));
		}
	}
}
