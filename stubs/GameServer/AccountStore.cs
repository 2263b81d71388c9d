// The game server stand-in: every account and player state in memory, read from seed.json at start.
// Callers hold the store's lock while they read or change it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace GameServerStandIn
{
	public class AccountStore
	{
		public ServerInfo server = new ServerInfo();
		// Starting state of a registered account (login name, password and nickname are filled in).
		public Account newAccount = new Account();
		public List<Account> accounts = new List<Account>();
		public List<GameEvent> events = new List<GameEvent>();
		// The enemies of each challenge (RTPChallenge ids), the first one leading.
		public List<Challenge> challenges = new List<Challenge>();
		// The charge shop's boxes (RTPChargeShop), the same for every player.
		public List<ChargeBox> shop = new List<ChargeBox>();
		// The guilds, ranked by level, then exp.
		public List<Guild> guilds = new List<Guild>();
		// The card-list reward groups (CB_SynCardListRewardGrp), the same for every player.
		public List<CardList> cardLists = new List<CardList>();
		// The partners (RTPPartner ids) a new player picks its start partner from.
		public List<uint> startCharacters = new List<uint>();
		// The guild wars, oldest first.
		public List<War> wars = new List<War>();

		[JsonIgnore] public uint startTime;
		uint m_NextUid;
		uint m_NextNetId;

		public class ServerInfo
		{
			public string id = "1";
			public string name = "Local";
			public int state;
		}

		// An event window, given relative to the server's start.
		public class GameEvent
		{
			public ushort type;
			public int startIn;
			public int endIn;
		}

		// Type 0 gives one of its product (a stack item), type 1 a partner card of it. A box with a buyHprice is
		// paid with real money through the payment plug-in, the others with buyGprice GO coins.
		public class ChargeBox
		{
			public uint listId;
			public uint productId;
			public string name = "";
			public string description = "";
			public ushort type;
			public uint buyGprice;
			public uint buyHprice;
			public string iap = "";
			[JsonIgnore] public uint netId;
		}

		// A guild; memberSize counts the seeded guilds' members too, members lists those with an account.
		public class Guild
		{
			public uint uid;
			public string name = "";
			public ushort level = 1;
			public uint exp;
			public string info = "";
			public string announcement = "";
			public uint memberSize;
			public uint memberMaxSize = 20;
			public List<Member> members = new List<Member>();
			public List<Application> applications = new List<Application>();
			// What happened in the guild (CB_GuildHistory) and its board (CB_GuildSendChatMsg), oldest first.
			public List<Record> history = new List<Record>();
			public List<Record> board = new List<Record>();
			[JsonIgnore] public uint rank;
			// The guild's buff (an RTPBuff id) and when it ends; when each shop row (RTPGuildShop list id) can
			// be bought again.
			public uint buffId;
			public uint buffEnd;
			public Dictionary<uint, uint> shopCoolDowns = new Dictionary<uint, uint>();

			public Member Find(uint accountUid)
			{
				return members.Find(m => m.uid == accountUid);
			}
		}

		// post: 2 leader, 1 assistant, 0 member.
		public class Member
		{
			public uint uid;
			public byte post;
			public uint resource;
			public uint accResource;
			public byte defPost;
		}

		public class Application
		{
			public uint uid;
			public string msg = "";
			public uint createTime;
		}

		// A history entry (name empty) or a board post by name.
		public class Record
		{
			public uint time;
			public string name = "";
			public string msg = "";
		}

		// A war a guild declared on another: its members attack the guard posts (Member.defPost) of the
		// defender. A won attack takes the post and is a mark for the attacker, a lost one a mark for the
		// defender; the war is over once no guard stands on a post not taken.
		public class War
		{
			public uint uid;
			public uint attacker;
			public uint defender;
			public ushort attackerMark;
			public ushort defenderMark;
			public uint startTime;
			public List<byte> taken = new List<byte>();

			public bool Over(Guild defender)
			{
				return !defender.members.Exists(m => m.defPost > 0 && !taken.Contains(m.defPost));
			}
		}

		public class Challenge
		{
			public uint challengeId;
			public List<Battle.Fighter> enemies = new List<Battle.Fighter>();
		}

		// A card-list reward group: the partner and item cards (table ids) to collect, and its reward as
		// CB_GetCardListReward shows it (type 1 an item, 2 a partner, 4 money, 7 gems).
		public class CardList
		{
			public uint groupId;
			public List<uint> partners = new List<uint>();
			public List<uint> items = new List<uint>();
			public uint rewardType;
			public uint rewardId;
			public uint rewardCount;

			// How many of the group's cards the account has collected.
			public ushort Collected(Account a)
			{
				return (ushort)(partners.FindAll(id => a.collection.Contains((0, id))).Count + items.FindAll(id => a.collection.Contains((1, id))).Count);
			}
		}

		public static uint Now()
		{
			return (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		public static AccountStore Load(string path)
		{
			JsonSerializerOptions options = new JsonSerializerOptions
			{
				IncludeFields = true,
				PropertyNameCaseInsensitive = true,
				ReadCommentHandling = JsonCommentHandling.Skip,
				AllowTrailingCommas = true,
			};
			AccountStore store = JsonSerializer.Deserialize<AccountStore>(File.ReadAllText(path), options);
			store.startTime = Now();
			// New uids start above every uid the seed names.
			foreach (Account a in store.accounts)
			{
				store.m_NextUid = Math.Max(store.m_NextUid, a.uid);
				foreach (Account.Partner p in a.partners) store.m_NextUid = Math.Max(store.m_NextUid, p.uid);
				foreach (Account.Item i in a.items) store.m_NextUid = Math.Max(store.m_NextUid, i.uid);
				foreach (Account.StackItem s in a.stackItems) store.m_NextUid = Math.Max(store.m_NextUid, s.uid);
				foreach (Account.Mail m in a.mails) store.m_NextUid = Math.Max(store.m_NextUid, m.mailId);
			}
			foreach (Guild g in store.guilds)
				store.m_NextUid = Math.Max(store.m_NextUid, g.uid);
			foreach (Account account in store.accounts)
				store.Prepare(account);
			foreach (ChargeBox box in store.shop)
				box.netId = store.NewNetId();
			store.RankGuilds();
			return store;
		}

		// Orders the guilds by level, then exp (ties keep their order), and numbers their ranks.
		public void RankGuilds()
		{
			guilds = guilds.OrderByDescending(g => g.level).ThenByDescending(g => g.exp).ToList();
			for (int i = 0; i < guilds.Count; i++)
				guilds[i].rank = (uint)i + 1;
		}

		public Account Find(string loginName)
		{
			return accounts.Find(a => a.loginName == loginName);
		}

		public Account FindByNickName(string nickName)
		{
			return accounts.Find(a => a.nickName == nickName);
		}

		public Account FindByUid(uint uid)
		{
			return accounts.Find(a => a.uid == uid);
		}

		public Guild FindGuild(uint uid)
		{
			return guilds.Find(g => g.uid == uid);
		}

		public Account Create(string loginName, string password, string nickName, byte acctType)
		{
			// A copy of the template through JSON, so each account owns its lists.
			JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
			Account account = JsonSerializer.Deserialize<Account>(JsonSerializer.Serialize(newAccount, options), options);
			account.uid = 0;
			account.fullNameUID = 0;
			account.loginName = loginName;
			account.password = password ?? "";
			account.nickName = nickName ?? "";
			account.acctType = acctType;
			Prepare(account);
			accounts.Add(account);
			return account;
		}

		public uint NewUid()
		{
			return ++m_NextUid;
		}

		public uint NewNetId()
		{
			return ++m_NextNetId;
		}

		// Fills in ids, net ids and times that the seed leaves out.
		void Prepare(Account account)
		{
			uint now = Now();
			if (account.uid == 0) account.uid = NewUid();
			if (account.fullNameUID == 0) account.fullNameUID = 100000 + account.uid;
			account.netId = ++m_NextNetId;
			account.accountNetId = ++m_NextNetId;
			account.friendNetId = ++m_NextNetId;
			account.stopWarUntil = account.stopWarSeconds > 0 ? Now() + account.stopWarSeconds : 0;
			account.foodTime = now;
			account.commandTime = now;
			account.updateTime = now;
			foreach (Account.Partner p in account.partners)
			{
				if (p.uid == 0) p.uid = NewUid();
				p.netId = ++m_NextNetId;
			}
			foreach (Account.Item i in account.items)
			{
				if (i.uid == 0) i.uid = NewUid();
				i.netId = ++m_NextNetId;
			}
			foreach (Account.StackItem s in account.stackItems)
			{
				if (s.uid == 0) s.uid = NewUid();
				s.netId = ++m_NextNetId;
			}
			foreach (Account.Team t in account.teams)
				t.netId = ++m_NextNetId;
			foreach (Account.Mail m in account.mails)
			{
				if (m.mailId == 0) m.mailId = NewUid();
				m.sendTime = now - m.sentSecondsAgo;
				m.netId = ++m_NextNetId;
			}
			foreach (Account.Chapter c in account.chapters)
			{
				c.firstActivateTime = now;
				c.netId = ++m_NextNetId;
			}
			foreach (Account.QuestHis q in account.questHistory)
			{
				q.lastFinishTime = q.state != 0 ? now : 0;
				q.netId = ++m_NextNetId;
			}
		}
	}
}
