// The game server stand-in: one account and its player state, kept in memory and seeded from seed.json.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace GameServerStandIn
{
	public class Account
	{
		public uint uid;
		public uint fullNameUID;
		public string loginName = "";
		public string password = "";
		public string nickName = "";
		public byte acctType;
		public ushort LV = 1;
		public uint exp;
		public uint money;
		public uint gMoney;
		public uint gem;
		public uint point;
		public uint food;
		public uint maxFood;
		public uint command;
		public uint maxCommand;
		// Seconds for one food / command point to come back.
		public uint foodRecoverySeconds = 300;
		public uint commandRecoverySeconds = 600;
		public uint speedupFood;
		public uint speedupCommand;
		public uint fdPoint;
		public uint maxFdPoint;
		public uint renown;
		public uint eventRenown;
		public uint battleFormation = 1;
		public uint headIconID;
		public uint defendHeadIconID;
		public ulong facebookID;
		// Seconds of truce left when the seed is loaded; kept as an end time from then on.
		public uint stopWarSeconds;
		public ushort contestNum;
		// The duels a day: contestNum comes back to it on each new day (UTC).
		public ushort contestsADay;
		public ushort loginBonusCount;
		public uint loginBonusCountAcc;
		public byte enableDefendTeam;
		public byte battleUnitCount = 3;
		public ushort maxCardPartner = 50;
		public ushort maxCardItem = 50;
		public uint guildUID;
		public string guildName = "";

		public List<Partner> partners = new List<Partner>();
		public List<Item> items = new List<Item>();
		public List<StackItem> stackItems = new List<StackItem>();
		public List<Team> teams = new List<Team>();
		// Login names of the friends.
		public List<string> friends = new List<string>();
		public List<Mail> mails = new List<Mail>();
		public List<Chapter> chapters = new List<Chapter>();
		public List<QuestHis> questHistory = new List<QuestHis>();
		// The strong enemies this account found (CB_RandomEnemyList).
		public List<RandomEnemy> randomEnemies = new List<RandomEnemy>();
		// The login reward given at the first login of each day (CB_DailyReward); rewardId 0 = none.
		public DailyReward dailyReward = new DailyReward();
		// A registered account (the newAccount template) has its nickname to choose on the name screen
		// before its start partner is given; with no partner yet it is offered the start characters.
		public bool nameToChoose;
		// The tutorial step to resume at (TutorialState), 0 once the tutorial is over.
		public int tutorialStep;

		// Runtime state (Unix seconds), not in the seed.
		// Net ids of the Player, of its RTPAccount and of the RTPFriend others see.
		[JsonIgnore] public uint netId;
		[JsonIgnore] public uint accountNetId;
		[JsonIgnore] public uint friendNetId;
		[JsonIgnore] public uint stopWarUntil;
		[JsonIgnore] public uint foodTime;
		[JsonIgnore] public uint commandTime;
		[JsonIgnore] public uint lastLoginBonusTime;
		// The day (Unix days) contestNum was last counted for.
		[JsonIgnore] public uint contestDay;
		[JsonIgnore] public uint updateTime;
		// Share reward id to the day (Unix days) it was last given.
		[JsonIgnore] public Dictionary<int, uint> sharedRewardDays = new Dictionary<int, uint>();
		// Every card the account ever had (type 0 partner, 1 item; table id), in the order it came.
		[JsonIgnore] public List<(ushort type, uint id)> collection = new List<(ushort type, uint id)>();
		// The card-list reward groups it has claimed.
		[JsonIgnore] public List<uint> claimedCardLists = new List<uint>();

		public class DailyReward
		{
			public ushort rewardId;
			public uint partnerId;
			public uint itemId;
		}

		public class Partner
		{
			public uint uid;
			public uint partnerId;
			public ushort LV = 1;
			public uint exp;
			public uint str;
			public uint @int;
			public uint arms;
			public byte safeLock;
			[JsonIgnore] public uint netId;
		}

		public class Item
		{
			public uint uid;
			public uint itemId;
			public byte rare;
			public ushort LV = 1;
			public uint exp;
			public uint str;
			public uint @int;
			public uint arms;
			public byte safeLock;
			[JsonIgnore] public uint netId;
		}

		public class StackItem
		{
			public uint uid;
			public uint stackItemId;
			public uint stack;
			[JsonIgnore] public uint netId;
		}

		// One team; slot i (0..4) holds the UIDs of its partner, weapon, armor and special card (0 = empty).
		public class Team
		{
			public byte teamNo = 1;
			public uint formationId = 1;
			public List<Slot> slots = new List<Slot>();
			[JsonIgnore] public uint netId;
		}

		public class Slot
		{
			public uint partner;
			public uint weapon;
			public uint armor;
			public uint special;
		}

		public class Mail
		{
			public uint mailId;
			public string title = "";
			public string content = "";
			public ushort mailType;
			public bool read;
			public bool attachmentReceived;
			public string attachment = "";
			public uint senderId;
			public string senderName = "";
			public uint sentSecondsAgo;
			[JsonIgnore] public uint sendTime;
			[JsonIgnore] public uint netId;
			// What the attachment gives (its text is attachment), credited once.
			public List<Gift> attachmentItems = new List<Gift>();
		}

		// One thing a mail's attachment gives: type 1 an item (card or stack), 2 a partner card, 4 money,
		// 7 gems, as CB_GetMailAttachment reads them.
		public class Gift
		{
			public uint type;
			public uint id;
			public uint count;
		}

		public class Chapter
		{
			public uint chapterId;
			public bool hasFinished;
			[JsonIgnore] public uint firstActivateTime;
			[JsonIgnore] public uint netId;
		}

		public class QuestHis
		{
			public uint questId;
			public byte state;
			[JsonIgnore] public uint lastFinishTime;
			[JsonIgnore] public uint netId;
		}

		// battleState: 0 new, 1 being fought, 2 and 3 over.
		public class RandomEnemy
		{
			public uint uid;
			public uint enemyId;
			public uint level = 1;
			public uint curHp;
			public uint maxHp;
			public byte battleState;
			// Its strength in a fight, and who hit it how hard.
			public uint str;
			public List<Hit> hits = new List<Hit>();
		}

		// One attacker's record against a strong enemy.
		public class Hit
		{
			public uint acctId;
			public string nickName = "";
			public uint damage;
			public ushort count;
		}

		public static uint NextLevelExp(ushort lv)
		{
			return 100u * lv;
		}

		// Brings food and command points up to date with the time passed.
		public void Recover(uint now)
		{
			Recover(now, ref food, maxFood, ref foodTime, foodRecoverySeconds);
			Recover(now, ref command, maxCommand, ref commandTime, commandRecoverySeconds);
		}

		static void Recover(uint now, ref uint points, uint max, ref uint since, uint interval)
		{
			if (points >= max || interval == 0 || now < since)
			{
				since = now;
				return;
			}
			uint gained = (now - since) / interval;
			points = Math.Min(max, points + gained);
			since = points >= max ? now : since + gained * interval;
		}

		// Seconds to the next point and to a full bar (0, 0 when full).
		public static void RecoveryLeft(uint now, uint points, uint max, uint since, uint interval, out uint next, out uint full)
		{
			next = 0;
			full = 0;
			if (points >= max || interval == 0)
				return;
			next = interval - Math.Min(interval - 1, now - since);
			full = next + (max - points - 1) * interval;
		}
	}
}
