// The game server stand-in: builds the frames it sends, with the game's own PacketBuff and MiddleFilter.
// Each object is written as the client's UpdateAttribute reads it: u16 classId, RPCNetID, RPCMask and the
// blocks of the set bits in bit order.
using System;
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		// All net ids of the stand-in live on this server id.
		public const byte SERVER_ID = 1;
		// MiddleFilter and AES keep static state; one packet goes through them at a time.
		public static readonly object FilterLock = new object();

		public static byte[] KeyFrame(byte[] key)
		{
			byte[] frame = new byte[PacketBuff.BUFFER_HEADER_SIZE + 6 + key.Length];
			BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
			BitConverter.GetBytes((ushort)0xFFFF).CopyTo(frame, 6);
			key.CopyTo(frame, 8);
			return frame;
		}

		public static RPCNetID NetId(uint objId)
		{
			return new RPCNetID(SERVER_ID, objId);
		}

		public static PacketBuff Begin(ushort rpcId)
		{
			PacketBuff pb = PacketBuff.CreateInstance();
			pb.WritePackHeader(rpcId);
			return pb;
		}

		// A Player RPC: addressed to the player's net id.
		public static PacketBuff Begin(RPC_Player_Enum rpcId, Account account)
		{
			PacketBuff pb = Begin((ushort)rpcId);
			pb.Write<RPCNetID>(NetId(account.netId));
			return pb;
		}

		// CRC, compression and encryption as the client's receive path undoes them; returns the wire bytes.
		public static byte[] Seal(PacketBuff pb)
		{
			pb.WritePackSize();
			lock (FilterLock)
			{
				MiddleFilter.Seal(ref pb);
			}
			byte[] frame = new byte[pb.GetSize()];
			Array.Copy(pb.GetData(), frame, frame.Length);
			PacketBuff.ReleaseInstance(pb);
			return frame;
		}

		// MessageService replies.

		public static byte[] LoginResult(MessageService.LoginResultEnum result)
		{
			PacketBuff pb = Begin((ushort)RPC_MessageService_Enum.RPC_MessageService_CB_LoginResult);
			pb.Write((ushort)result);
			return Seal(pb);
		}

		public static byte[] CreateAccountResult(uint acctId, CommonEnum.CreateAccountResultEnum result, byte acctType)
		{
			PacketBuff pb = Begin((ushort)RPC_MessageService_Enum.RPC_MessageService_CB_CreateAccountResult);
			pb.Write(acctId);
			pb.Write((byte)result);
			pb.Write(acctType);
			return Seal(pb);
		}

		public static byte[] SynPlayer(Account account, uint now)
		{
			PacketBuff pb = Begin((ushort)RPC_MessageService_Enum.RPC_MessageService_CB_SynPlayer);
			Head(pb, (ushort)RPC_Player_Enum.Player_CLASSID, account.netId, 0);
			pb.Write(now);
			return Seal(pb);
		}

		public static byte[] Logout(bool logout)
		{
			PacketBuff pb = Begin((ushort)RPC_MessageService_Enum.RPC_MessageService_CB_Logout);
			pb.Write(logout);
			return Seal(pb);
		}

		public static byte[] ReciveMessage(List<string> text, List<ushort> messageType)
		{
			PacketBuff pb = Begin((ushort)RPC_MessageService_Enum.RPC_MessageService_CB_ReciveMessage);
			pb.Write(text);
			pb.Write(messageType);
			return Seal(pb);
		}

		// Player replies.

		public static byte[] SynAccount(Account account, uint now)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynAccount, account);
			WriteAccount(pb, account, now);
			return Seal(pb);
		}

		public static byte[] SynPartnerGrp(Account account, List<Account.Partner> partners, bool notify)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynPartnerGrp, account);
			Group(pb, partners, p => WritePartner(pb, p, account.uid));
			pb.Write(notify);
			return Seal(pb);
		}

		public static byte[] SynItemGrp(Account account, List<Account.Item> items, bool notify)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynItemGrp, account);
			Group(pb, items, i => WriteItem(pb, i, account.uid));
			pb.Write(notify);
			return Seal(pb);
		}

		public static byte[] SynStackItemGrp(Account account, List<Account.StackItem> stackItems, bool notify)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynStackItemGrp, account);
			Group(pb, stackItems, s => WriteStackItem(pb, s, account.uid));
			pb.Write(notify);
			return Seal(pb);
		}

		public static byte[] SynTeamFormationGrp(Account account, List<Account.Team> teams)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynTeamFormationGrp, account);
			Group(pb, teams, t => WriteTeam(pb, t, account.uid));
			return Seal(pb);
		}

		public static byte[] SynFriendGrp(Account account, List<Account> friends)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynFriendGrp, account);
			Group(pb, friends, f => WriteFriend(pb, f));
			return Seal(pb);
		}

		public static byte[] SynMailGrp(Account account, List<Account.Mail> mails, bool init)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynMailGrp, account);
			Group(pb, mails, m => WriteMail(pb, m, account.uid));
			pb.Write(init);
			return Seal(pb);
		}

		public static byte[] SynChapterGrp(Account account, List<Account.Chapter> chapters)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynChapterGrp, account);
			Group(pb, chapters, c => WriteChapter(pb, c, account.uid));
			return Seal(pb);
		}

		public static byte[] SynQuestHisGrp(Account account, List<Account.QuestHis> quests)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynQuestHisGrp, account);
			Group(pb, quests, q => WriteQuestHis(pb, q, account.uid));
			return Seal(pb);
		}

		// Event windows as Unix seconds.
		public static byte[] SynEventTime(Account account, List<AccountStore.GameEvent> events, uint since)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynEventTime, account);
			List<ushort> types = new List<ushort>();
			List<uint> starts = new List<uint>();
			List<uint> ends = new List<uint>();
			foreach (AccountStore.GameEvent e in events)
			{
				types.Add(e.type);
				starts.Add((uint)(since + e.startIn));
				ends.Add((uint)(since + e.endIn));
			}
			pb.Write(types);
			pb.Write(starts);
			pb.Write(ends);
			return Seal(pb);
		}

		public static byte[] DailyReward(Account account)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DailyReward, account);
			pb.Write(account.dailyReward.rewardId);
			pb.Write(account.dailyReward.partnerId);
			pb.Write(account.dailyReward.itemId);
			return Seal(pb);
		}

		public static byte[] PingCheck(Account account, uint iTime, uint now)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_PingCheck, account);
			pb.Write(iTime);
			pb.Write(now);
			return Seal(pb);
		}

		public static byte[] RequestChargeShopList(Account account, List<AccountStore.ChargeBox> shop)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_RequestChargeShopList, account);
			Group(pb, shop, b => WriteChargeBox(pb, b));
			return Seal(pb);
		}

		// The bought box and the cards it gave: type 1 partner, 2 item.
		public static byte[] BuyItemsInChangeShop(Account account, uint listId, List<uint> idTypes, List<uint> ids)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_BuyItemsInChangeShop, account);
			pb.Write(listId);
			pb.Write(idTypes);
			pb.Write(ids);
			return Seal(pb);
		}

		// The reply to UseItem: the item used, 0 for a failure.
		public static byte[] StackItemGet(Account account, uint itemId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_StackItemGet, account);
			pb.Write(itemId);
			return Seal(pb);
		}

		public static byte[] ActionError(Account account, ushort actionType, ushort errorKey)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_ActionError, account);
			pb.Write(actionType);
			pb.Write(errorKey);
			return Seal(pb);
		}

		public static byte[] DeleteMail(Account account, List<uint> mailIds, bool success)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DeleteMail, account);
			pb.Write(mailIds);
			pb.Write(success);
			return Seal(pb);
		}

		// Players found by a search, by name or by level.
		public static byte[] SearchOnlinePlayerByLevelRange(Account account, List<Account> players)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SearchOnlinePlayerByLevelRange, account);
			Group(pb, players, p => WritePublicAccount(pb, p));
			return Seal(pb);
		}

		// One page of the guild ranking: its first rank, the number of guilds, the page's guilds (each a
		// new object to the client, so with a fresh net id).
		public static byte[] GuildSearch(Account account, uint rank, uint total, List<AccountStore.Guild> guilds, uint applyUID, Func<uint> newNetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GuildSearch, account);
			pb.Write(rank);
			pb.Write(total);
			Group(pb, guilds, g => WriteGuild(pb, g, newNetId()));
			pb.Write(applyUID);
			return Seal(pb);
		}

		public static byte[] PKList(Account account, List<Account> players)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_PKList, account);
			Group(pb, players, f => WriteFriend(pb, f));
			return Seal(pb);
		}

		public static byte[] RandomEnemyList(Account account, List<Account.RandomEnemy> enemies, bool full)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_RandomEnemyList, account);
			Group(pb, enemies, e => WriteRandomEnemy(pb, e, account));
			pb.Write(full);
			return Seal(pb);
		}

		// CB_BattleResult: the units, the turns, the battle type, the foe's name, the result object, the map
		// (0 = random), the foe's guild and the helper (uid and leading partner; 0 = none).
		public static byte[] BattleResult(Account account, Battle b, byte battleType, string targetName, Func<uint> newNetId, uint helperUID = 0, uint helperCharId = 0)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_BattleResult, account);
			Group(pb, b.units, u =>
			{
				Head(pb, (ushort)RPC_BattleUnit_Enum.BattleUnit_CLASSID, newNetId(), 1);
				pb.Write(u.maxHp);
				pb.Write(u.id);
				pb.Write(u.pos);
				pb.Write(u.status);
			});
			Group(pb, b.turns, t =>
			{
				Head(pb, (ushort)RPC_BattleTurn_Enum.BattleTurn_CLASSID, newNetId(), 3);
				pb.Write(t.step);
				pb.Write(t.turn);
				pb.Write(t.attacker);
				pb.Write(t.attackerSkill);
				pb.Write(t.attackerSPChange);
				pb.Write(t.defenser);
				pb.Write(t.armsChange);
				pb.Write(t.defenserSPChange);
				pb.Write(t.duelLeft);
				pb.Write(t.duelRight);
				pb.Write(t.leftWin);
				pb.Write(t.attackerBuffAdd);
				pb.Write(0u);
				pb.Write(0u);
				pb.Write(0u);
			});
			pb.Write(battleType);
			pb.Write(targetName);
			Head(pb, (ushort)RPC_BattleResult_Enum.BattleResult_CLASSID, newNetId(), 4);
			pb.Write(b.win);
			pb.Write(b.ownLose);
			pb.Write(b.enemyLose);
			pb.Write(b.remainTurn);
			pb.Write(b.rank);
			pb.Write(0u);
			pb.Write("");
			pb.Write(helperUID);
			pb.Write(helperCharId);
			return Seal(pb);
		}

		// 0 = the battle follows; anything else = the challenge could not start.
		public static byte[] DoChallengeQuest(Account account, byte result)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DoChallengeQuest, account);
			pb.Write(result);
			return Seal(pb);
		}

		public static byte[] ChallengeQuestRewards(Account account, byte rewardType, uint rewardId, uint count)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_ChallengeQuestRewards, account);
			pb.Write(rewardType);
			pb.Write(rewardId);
			pb.Write(count);
			return Seal(pb);
		}

		// The new card's Common.CardType and table id; 0, 0 = the materials were lost.
		public static byte[] MixProduct(Account account, uint resultType, uint resultId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_MixProduct, account);
			pb.Write(resultType);
			pb.Write(resultId);
			return Seal(pb);
		}

		// Cards gone from the player: partner uids, then item uids.
		public static byte[] SynCardDeleteGrp(Account account, List<uint> partnerUids, List<uint> itemUids)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynCardDeleteGrp, account);
			pb.Write(partnerUids);
			pb.Write(itemUids);
			return Seal(pb);
		}

		// A card before and after an upgrade, the next-level exp of each level gained, great success.
		public static byte[] UpgradeCardResult(Account account, UpgradeInfo org, UpgradeInfo last, List<uint> nextExps, bool greatSuccess)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_UpgradeCardResult, account);
			WriteUpgradeInfo(pb, org);
			WriteUpgradeInfo(pb, last);
			pb.Write(nextExps);
			pb.Write(greatSuccess);
			return Seal(pb);
		}

		public static byte[] AwakeCard(Account account, UpgradeInfo org, UpgradeInfo last)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_AwakeCard, account);
			WriteUpgradeInfo(pb, org);
			WriteUpgradeInfo(pb, last);
			return Seal(pb);
		}

		// The share reward given (0 = none today), with the partner or item card it gave.
		public static byte[] ShareReward(Account account, ushort rewardId, uint partnerId, uint itemId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_ShareReward, account);
			pb.Write(rewardId);
			pb.Write(partnerId);
			pb.Write(itemId);
			return Seal(pb);
		}

		// Objects.

		// UpgradeInfo_Client, bits 1..6 (the net id is the object's own).
		static void WriteUpgradeInfo(PacketBuff pb, UpgradeInfo u)
		{
			Head(pb, u.classId, u.m_netId.objId, 6);
			pb.Write(u.partner_id);
			pb.Write(u.LV);
			pb.Write(u.exp);
			pb.Write(u.nextExp);
			pb.Write(u.base_STR);
			pb.Write(u.base_INT);
			pb.Write(u.base_ARMS);
			pb.Write(u.rare);
		}

		// classId, net id and a mask with bits 1..bits set.
		static void Head(PacketBuff pb, ushort classId, uint netId, int bits)
		{
			RPCMask mask = new RPCMask();
			for (int bit = 1; bit <= bits; ++bit)
			{
				if (bit < 64) mask.low |= 1UL << bit;
				else mask.high |= 1UL << (bit - 64);
			}
			pb.Write(classId);
			pb.Write<RPCNetID>(NetId(netId));
			pb.Write<RPCMask>(mask);
		}

		// An object's update (its class's UP_STATE): net id and a mask of those bits; their blocks follow.
		static PacketBuff Update(ushort rpcId, uint netId, params int[] bits)
		{
			RPCMask mask = new RPCMask();
			foreach (int bit in bits)
				mask.low |= 1UL << bit;
			PacketBuff pb = Begin(rpcId);
			pb.Write<RPCNetID>(NetId(netId));
			pb.Write<RPCMask>(mask);
			return pb;
		}

		// A NetGroup: u16 classId, RPCNetID, RPCMask, u16 count, then each child with its own classId.
		static void Group<T>(PacketBuff pb, List<T> children, Action<T> writeChild)
		{
			pb.Write((ushort)0);
			pb.Write<RPCNetID>(new RPCNetID());
			pb.Write<RPCMask>(new RPCMask());
			pb.Write((ushort)children.Count);
			foreach (T child in children)
				writeChild(child);
		}

		// RTPAccount_Client.UpdateAttribute, bits 1..29. Timers go out as seconds left.
		static void WriteAccount(PacketBuff pb, Account a, uint now)
		{
			a.Recover(now);
			Head(pb, (ushort)RPC_RTPAccount_Enum.RTPAccount_CLASSID, a.accountNetId, 29);
			pb.Write(a.uid);
			pb.Write(a.fullNameUID);
			pb.Write(a.loginName);
			pb.Write(a.password);
			pb.Write(a.nickName);
			pb.Write(a.LV);
			pb.Write(a.exp);
			pb.Write(Account.NextLevelExp(a.LV));
			pb.Write(a.money);
			pb.Write(a.gMoney);
			pb.Write(a.food);
			pb.Write(a.maxFood);
			pb.Write(a.command);
			pb.Write(a.maxCommand);
			pb.Write(a.fdPoint);
			pb.Write(a.maxFdPoint);
			pb.Write(a.renown);
			pb.Write(a.eventRenown);
			pb.Write(a.battleFormation);
			pb.Write(a.headIconID);
			pb.Write(a.defendHeadIconID);
			pb.Write(a.facebookID);
			pb.Write(a.stopWarUntil > now ? a.stopWarUntil - now : 0u);
			pb.Write(a.contestNum);
			pb.Write(a.loginBonusCount);
			pb.Write(a.lastLoginBonusTime);
			pb.Write(a.loginBonusCountAcc);
			pb.Write(a.point);
			pb.Write(a.gem);
			pb.Write(a.enableDefendTeam);
			pb.Write(a.updateTime);
			pb.Write(a.battleUnitCount);
			uint next, full;
			Account.RecoveryLeft(now, a.food, a.maxFood, a.foodTime, a.foodRecoverySeconds, out next, out full);
			pb.Write(next);
			pb.Write(full);
			Account.RecoveryLeft(now, a.command, a.maxCommand, a.commandTime, a.commandRecoverySeconds, out next, out full);
			pb.Write(next);
			pb.Write(full);
			pb.Write(a.speedupFood);
			pb.Write(a.speedupCommand);
			pb.Write(a.maxCardPartner);
			pb.Write(a.maxCardItem);
			pb.Write(a.guildUID);
			pb.Write(a.guildName);
		}

		// RTPAccount_Client, bits 1..4, as others see it: ids, a blank login, nickname and level.
		static void WritePublicAccount(PacketBuff pb, Account a)
		{
			Head(pb, (ushort)RPC_RTPAccount_Enum.RTPAccount_CLASSID, a.accountNetId, 4);
			pb.Write(a.uid);
			pb.Write(a.fullNameUID);
			pb.Write("");
			pb.Write("");
			pb.Write(a.nickName);
			pb.Write(a.LV);
		}

		// RTPGuild_Client, bits 1..12 (no elements or battle points; the buff's time as seconds left); a guild's
		// own sync writes the war's bits after them.
		static void WriteGuild(PacketBuff pb, AccountStore.Guild g, uint netId, int bits = 12)
		{
			Head(pb, (ushort)RPC_RTPGuild_Enum.RTPGuild_CLASSID, netId, bits);
			pb.Write(g.uid);
			pb.Write(g.name);
			pb.Write(g.level);
			pb.Write(g.exp);
			pb.Write(Account.NextLevelExp(g.level));
			pb.Write(g.info);
			pb.Write(g.announcement);
			for (int i = 0; i < 6; ++i)
				pb.Write((byte)0);
			uint now = AccountStore.Now();
			pb.Write(g.buffId);
			pb.Write(g.buffEnd > now ? g.buffEnd - now : 0);
			pb.Write(g.memberSize);
			pb.Write(g.memberMaxSize);
			pb.Write(0u);
			pb.Write(0u);
			pb.Write(g.rank);
		}

		// RTPPartner_Client, bits 1..8.
		static void WritePartner(PacketBuff pb, Account.Partner p, uint owner)
		{
			Head(pb, (ushort)RPC_RTPPartner_Enum.RTPPartner_CLASSID, p.netId, 8);
			pb.Write(p.uid);
			pb.Write(p.partnerId);
			pb.Write(owner);
			pb.Write(p.LV);
			pb.Write(p.exp);
			pb.Write(Account.NextLevelExp(p.LV));
			pb.Write(p.str);
			pb.Write(p.@int);
			pb.Write(p.arms);
			pb.Write(p.safeLock);
		}

		// RTPItem_Client, bits 1..9.
		static void WriteItem(PacketBuff pb, Account.Item i, uint owner)
		{
			Head(pb, (ushort)RPC_RTPItem_Enum.RTPItem_CLASSID, i.netId, 9);
			pb.Write(i.uid);
			pb.Write(i.itemId);
			pb.Write(owner);
			pb.Write(i.rare);
			pb.Write(i.LV);
			pb.Write(i.exp);
			pb.Write(Account.NextLevelExp(i.LV));
			pb.Write(i.str);
			pb.Write(i.@int);
			pb.Write(i.arms);
			pb.Write(i.safeLock);
		}

		// StackItem_Client, bits 1..4.
		static void WriteStackItem(PacketBuff pb, Account.StackItem s, uint owner)
		{
			Head(pb, (ushort)RPC_StackItem_Enum.StackItem_CLASSID, s.netId, 4);
			pb.Write(s.uid);
			pb.Write(s.stackItemId);
			pb.Write(owner);
			pb.Write(s.stack);
		}

		// RTPTeamFormation_Client, bits 1..7: owner and team, formation, then five slots.
		static void WriteTeam(PacketBuff pb, Account.Team t, uint owner)
		{
			Head(pb, (ushort)RPC_RTPTeamFormation_Enum.RTPTeamFormation_CLASSID, t.netId, 7);
			pb.Write(owner);
			pb.Write(t.teamNo);
			pb.Write(t.formationId);
			for (int i = 0; i < Common.TEAM_POSITION_MAX; ++i)
			{
				Account.Slot slot = i < t.slots.Count ? t.slots[i] : new Account.Slot();
				pb.Write(slot.partner);
				pb.Write(slot.weapon);
				pb.Write(slot.armor);
				pb.Write(slot.special);
			}
		}

		// RTPFriend_Client, bits 1..10, from the friend's own account.
		static void WriteFriend(PacketBuff pb, Account f)
		{
			Head(pb, (ushort)RPC_RTPFriend_Enum.RTPFriend_CLASSID, f.friendNetId, 10);
			pb.Write(f.uid);
			pb.Write(f.fullNameUID);
			pb.Write(f.nickName);
			pb.Write(f.LV);
			pb.Write(f.renown);
			pb.Write(f.headIconID);
			pb.Write(f.defendHeadIconID);
			pb.Write(f.updateTime);
			pb.Write(true);
			pb.Write(f.guildUID);
			pb.Write(f.guildName);
			pb.Write(f.enableDefendTeam);
		}

		// RTPMail_Client, bits 1..6.
		static void WriteMail(PacketBuff pb, Account.Mail m, uint receiver)
		{
			Head(pb, (ushort)RPC_RTPMail_Enum.RTPMail_CLASSID, m.netId, 6);
			pb.Write(m.mailId);
			WriteMailInfo(pb, m);
			pb.Write(m.senderId);
			pb.Write(receiver);
			pb.Write(m.attachment);
			pb.Write(m.senderName);
		}

		// RTPMail_Client's bit 2 block.
		static void WriteMailInfo(PacketBuff pb, Account.Mail m)
		{
			pb.Write(m.title);
			pb.Write(m.content);
			pb.Write(m.mailType);
			pb.Write(m.read);
			pb.Write(m.attachmentReceived);
			pb.Write(m.sendTime);
		}

		// RTPChargeShop_Client, bit 1: all twenty values.
		static void WriteChargeBox(PacketBuff pb, AccountStore.ChargeBox b)
		{
			Head(pb, (ushort)RPC_RTPChargeShop_Enum.RTPChargeShop_CLASSID, b.netId, 1);
			pb.Write(b.listId);
			pb.Write(b.productId);
			pb.Write((byte)1);
			pb.Write("i" + b.productId);
			pb.Write(b.name);
			pb.Write(b.type);
			pb.Write((ushort)0);
			pb.Write((ushort)0);
			pb.Write(b.description);
			pb.Write(b.buyGprice);
			pb.Write(0u);
			pb.Write(b.buyHprice);
			for (int i = 0; i < 5; ++i)
				pb.Write(0u);
			pb.Write((byte)0);
			pb.Write(b.iap);
			pb.Write(0u);
		}

		// RTPChapter_Client, bits 1..3.
		static void WriteChapter(PacketBuff pb, Account.Chapter c, uint charId)
		{
			Head(pb, (ushort)RPC_RTPChapter_Enum.RTPChapter_CLASSID, c.netId, 3);
			pb.Write(charId);
			pb.Write(c.chapterId);
			pb.Write((byte)(c.hasFinished ? 1 : 0));
			pb.Write(c.firstActivateTime);
		}

		// RTPRandomEnemy_Client, bits 1..6; net ids of their own range, from the enemy's uid.
		static void WriteRandomEnemy(PacketBuff pb, Account.RandomEnemy e, Account finder)
		{
			Head(pb, (ushort)RPC_RTPRandomEnemy_Enum.RTPRandomEnemy_CLASSID, 0x40000000u | e.uid, 6);
			pb.Write(e.uid);
			pb.Write(finder.uid);
			pb.Write(finder.nickName);
			pb.Write(e.enemyId);
			pb.Write(e.level);
			pb.Write(e.curHp);
			pb.Write(e.maxHp);
			pb.Write(0u); // no creation time is kept
			pb.Write(e.battleState);
		}

		// QuestHis_Client, bits 1..3.
		static void WriteQuestHis(PacketBuff pb, Account.QuestHis q, uint charId)
		{
			Head(pb, (ushort)RPC_QuestHis_Enum.QuestHis_CLASSID, q.netId, 3);
			pb.Write(charId);
			pb.Write(q.questId);
			pb.Write(q.state);
			pb.Write(q.lastFinishTime);
		}
	}
}
