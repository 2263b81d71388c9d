// The game server stand-in: the guild shop (RTPGuildShop, paid with the member's
// contribution), the guild buff (a row of RTPBuff for a while), the guild quests (RTPQuest type 3), the guard
// posts, and the war a guild declares on another's guard posts, with its battle history.
using System;
using System.Collections.Generic;
using Dradenia.Network;
using Guild = GameServerStandIn.AccountStore.Guild;
using War = GameServerStandIn.AccountStore.War;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		const uint BUFF_SECONDS = 4 * 3600;
		// CB_GuildDeclareBattle's refusals and CB_GuildBattleAttack's.
		const byte WAR_NOT_LEADER = 1, WAR_TARGET_AT_WAR = 3, WAR_NOT_NOW = 4;
		const byte ATTACK_NOT_NOW = 1, ATTACK_NO_TEAM = 2, ATTACK_OVER = 3;

		// The leader or the assistant.
		static bool Leads(Guild g, Account a)
		{
			return g != null && g.Find(a.uid).post > 0;
		}

		static uint CoolDown(Guild g, uint itemId, uint now)
		{
			uint until;
			return g.shopCoolDowns.TryGetValue(itemId, out until) && until > now ? until - now : 0;
		}

		// The cool-downs of the shop rows the guild bought.
		static byte[] SynGuildItemList(Account a, Guild g)
		{
			List<uint> ids = new List<uint>(g.shopCoolDowns.Keys);
			uint now = AccountStore.Now();
			return PacketWriter.SynGuildItemList(a, ids, ids.ConvertAll(id => CoolDown(g, id, now)));
		}

		// The war the guild declared last, and whether it is still fought.
		War LastWar(Guild g)
		{
			return m_Store.wars.FindLast(w => w.attacker == g.uid);
		}

		bool Fought(War w)
		{
			return w != null && !w.Over(m_Store.FindGuild(w.defender));
		}

		bool AtWar(Guild g)
		{
			return m_Store.wars.Exists(w => (w.attacker == g.uid || w.defender == g.uid) && Fought(w));
		}

		static bool Guarded(Guild g)
		{
			return g.members.Exists(m => m.defPost > 0);
		}

		// A shop row: the member pays its price in contribution and gets its product (an item, else a
		// partner); the row cools down for the guild. 1 without a guild, for an unknown row, a guild below the
		// row's level, while the row cools down or with too little contribution.
		void OnGuildItemBuy(Connection c, PacketBuff pb)
		{
			uint itemId = 0;
			pb.Read(ref itemId);
			Account a = c.account;
			Guild g = GuildOf(a);
			AccountStore.Member me = g == null ? null : g.Find(a.uid);
			RTPGuildShopCSV row = Main.gGlobal.gCSVManager.m_rtpGuildShopData.GetRTPGuildShopData(itemId);
			uint now = AccountStore.Now();
			if (me == null || row == null || g.level < row.item_cropsLv || CoolDown(g, itemId, now) > 0 || me.resource < row.item_price)
			{
				c.Send(PacketWriter.GuildItemBuy(a, 1, itemId, new List<uint>(), new List<uint>(), 0));
				return;
			}
			me.resource -= row.item_price;
			g.shopCoolDowns[itemId] = now + row.item_CDHour * 3600;
			bool partner = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(row.product_id) == null;
			GiveCards(c, partner, row.product_id, 1);
			c.Send(PacketWriter.GuildItemBuy(a, 0, itemId, new List<uint> { partner ? 1u : 2u }, new List<uint> { row.product_id }, row.item_CDHour * 3600));
			SyncGuild(g);
		}

		// The leader or the assistant puts on a buff of the table for BUFF_SECONDS; 1 for other members, an
		// unknown buff, or while one is on.
		void OnGuildActivateBuff(Connection c, PacketBuff pb)
		{
			byte buffType = 0;
			pb.Read(ref buffType);
			Guild g = GuildOf(c.account);
			uint now = AccountStore.Now();
			bool ok = Leads(g, c.account) && g.buffEnd <= now && Main.gGlobal.gCSVManager.m_rtpBuffData.GetRTPBuffData(buffType) != null;
			c.Send(PacketWriter.GuildResult(c.account, RPC_Player_Enum.RPC_Player_CB_GuildActivateBuff, (byte)(ok ? 0 : 1)));
			if (!ok)
				return;
			g.buffId = buffType;
			g.buffEnd = now + BUFF_SECONDS;
			SyncGuild(g);
		}

		// The buff on becomes another of the table, picked at random, for the time it has left; 1 for other
		// members or with no buff on.
		void OnGuildRerollBuff(Connection c, PacketBuff pb)
		{
			Guild g = GuildOf(c.account);
			List<int> others = new List<int>(Main.gGlobal.gCSVManager.m_rtpBuffData.m_RTPBuffDataMap.Keys).FindAll(id => g == null || id != g.buffId);
			bool ok = Leads(g, c.account) && g.buffEnd > AccountStore.Now() && others.Count > 0;
			c.Send(PacketWriter.GuildResult(c.account, RPC_Player_Enum.RPC_Player_CB_GuildRerollBuff, (byte)(ok ? 0 : 1)));
			if (!ok)
				return;
			g.buffId = (uint)others[Random.Shared.Next(others.Count)];
			SyncGuild(g);
		}

		// A guild quest whose cool-down (Quest_CDTime since the player last did it) is over costs its food (too
		// little: action error 1/2, nothing taken): the guild gains its guild exp (a level at each NextLevelExp),
		// the player its money and reward (type 2 a partner, else an item). 1 without a guild, for another quest
		// or while it cools down.
		void OnGuildDoQuest(Connection c, PacketBuff pb)
		{
			uint questId = 0;
			pb.Read(ref questId);
			Account a = c.account;
			Guild g = GuildOf(a);
			RTPQuestCSV quest = Main.gGlobal.gCSVManager.m_rtpQuestData.GetGuildQuestInfo(questId);
			Account.QuestHis his = a.questHistory.Find(q => q.questId == questId);
			uint now = AccountStore.Now();
			if (g == null || quest == null || (his != null && his.lastFinishTime + quest.Quest_CDTime > now))
			{
				c.Send(PacketWriter.GuildResult(a, RPC_Player_Enum.RPC_Player_CB_GuildDoQuest, 1));
				return;
			}
			if (!PayQuest(c, a, quest, now))
				return;
			c.Send(PacketWriter.SynAccount(a, now));
			his = QuestHistory(a, questId);
			his.state = 1;
			his.lastFinishTime = now;
			c.Send(PacketWriter.SynQuestHisGrp(a, new List<Account.QuestHis> { his }));
			bool partner = quest.Quest_Reward_Type == 2;
			if (quest.Quest_Reward_id != 0)
				GiveCards(c, partner, quest.Quest_Reward_id, 1);
			g.exp += quest.Quest_ValueReward_GuildEXP;
			for (; g.exp >= Account.NextLevelExp(g.level); ++g.level)
				g.exp -= Account.NextLevelExp(g.level);
			m_Store.RankGuilds();
			c.Send(PacketWriter.GuildQuestRewards(a, quest.Quest_ValueReward_GuildEXP, 0, partner ? quest.Quest_Reward_id : 0, partner ? 0 : quest.Quest_Reward_id, (byte)quest.Quest_Reward_Type));
			SyncGuild(g);
		}

		// The leader or the assistant makes a member the guard of a post (0 takes it off its post), in place of
		// the post's guard; 1 otherwise.
		void OnGuildChangeDefPost(Connection c, PacketBuff pb)
		{
			uint target = 0;
			byte post = 0;
			pb.Read(ref target);
			pb.Read(ref post);
			Guild g = GuildOf(c.account);
			AccountStore.Member member = g == null ? null : g.Find(target);
			bool ok = member != null && Leads(g, c.account) && post <= PanelGuild.GUARD_POSTS;
			c.Send(PacketWriter.GuildResult(c.account, RPC_Player_Enum.RPC_Player_CB_GuildChangeDefPost, (byte)(ok ? 0 : 1)));
			if (!ok)
				return;
			foreach (AccountStore.Member m in g.members)
			{
				if (post > 0 && m.defPost == post)
					m.defPost = 0;
			}
			member.defPost = post;
			SyncGuild(g);
		}

		// The other guilds with a guard, at war with no one.
		void OnGuildGetBattleTargetList(Connection c, PacketBuff pb)
		{
			Guild g = GuildOf(c.account);
			c.Send(PacketWriter.GuildGetBattleTargetList(c.account, m_Store.guilds.FindAll(x => x != g && Guarded(x) && !AtWar(x)), m_Store.NewNetId));
		}

		// The leader declares war on a guarded guild; 1 for other members, 4 while the player's guild is at
		// war or for a guild without guards (or its own), 3 while that guild is at war.
		void OnGuildDeclareBattle(Connection c, PacketBuff pb)
		{
			uint targetUid = 0;
			pb.Read(ref targetUid);
			Account a = c.account;
			Guild g = GuildOf(a), target = m_Store.FindGuild(targetUid);
			byte result = g == null || g.Find(a.uid).post < 2 ? WAR_NOT_LEADER
				: target == null || target == g || !Guarded(target) || AtWar(g) ? WAR_NOT_NOW : AtWar(target) ? WAR_TARGET_AT_WAR : (byte)0;
			c.Send(PacketWriter.GuildResult(a, RPC_Player_Enum.RPC_Player_CB_GuildDeclareBattle, result));
			if (result != 0)
				return;
			m_Store.wars.Add(new War { uid = m_Store.NewUid(), attacker = g.uid, defender = target.uid, startTime = AccountStore.Now() });
			AddHistory(g, a.nickName + " declared war on " + target.name + ".");
			AddHistory(target, g.name + " declared war on the guild.");
			SyncGuild(g);
		}

		// A member attacks a post of the guild its guild last declared war on: the player's team against the
		// guard's defenders. A win takes the post and as many resources as the guard's troops lost (the
		// member's contribution). 1 with no war or no guard there, 3 once the war or that post is over, 2
		// without a team.
		void OnGuildBattleAttack(Connection c, PacketBuff pb)
		{
			byte post = 0;
			pb.Read(ref post);
			Account a = c.account;
			Guild g = GuildOf(a);
			War war = g == null ? null : LastWar(g);
			AccountStore.Member guard = war == null || post == 0 ? null : m_Store.FindGuild(war.defender).members.Find(m => m.defPost == post);
			byte result = war == null ? ATTACK_NOT_NOW : !Fought(war) || war.taken.Contains(post) ? ATTACK_OVER
				: guard == null ? ATTACK_NOT_NOW : Battle.TeamFighters(a).Count == 0 ? ATTACK_NO_TEAM : (byte)0;
			if (result != 0)
			{
				c.Send(PacketWriter.GuildBattleAttack(a, result, 0));
				return;
			}
			Battle b = FightTeams(c, m_Store.FindByUid(guard.uid), CommonEnum.BattleType.BATTLE_TYPE_GUILD);
			uint gained = b.win ? b.enemyLose : 0;
			if (b.win)
			{
				war.taken.Add(post);
				war.attackerMark++;
			}
			else
				war.defenderMark++;
			AccountStore.Member me = g.Find(a.uid);
			me.resource += gained;
			me.accResource += gained;
			c.Send(PacketWriter.GuildBattleAttack(a, 0, gained));
			SyncGuild(g);
		}

		// Every war the player's guild declared or was attacked in.
		void OnGuildGetBattleHistory(Connection c, PacketBuff pb)
		{
			Guild g = GuildOf(c.account);
			List<War> wars = g == null ? new List<War>() : m_Store.wars.FindAll(w => w.attacker == g.uid || w.defender == g.uid);
			c.Send(PacketWriter.GuildGetBattleHistory(c.account, c.account.guildUID, wars, m_Store, m_Store.NewNetId));
		}
	}
}
