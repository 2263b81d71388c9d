// The game server stand-in: the game port on 127.0.0.1 (a thread per client), the server list over HTTP,
// and the replies to the client's requests, computed from the AccountStore.
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Dradenia.Network;
using LoginResult = MessageService.LoginResultEnum;
using CreateResult = CommonEnum.CreateAccountResultEnum;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		public int Port;
		public int HttpPort;

		readonly AccountStore m_Store;
		readonly byte[] m_KeyFrame;
		readonly List<Connection> m_Connections = new List<Connection>();
		// Request id to handler. Player requests (35000-39999) reach their handler after the player's
		// net id has been read and checked; the handlers run under the store's lock.
		readonly Dictionary<ushort, Action<Connection, PacketBuff>> m_Handlers = new Dictionary<ushort, Action<Connection, PacketBuff>>();
		TcpListener m_Listener;
		HttpListener m_Http;

		public class Connection
		{
			public TcpClient client;
			public Stream stream;
			public Account account;
			readonly object m_SendLock = new object();

			public void Send(byte[] frame)
			{
				try
				{
					lock (m_SendLock)
						stream.Write(frame, 0, frame.Length);
				}
				catch (Exception)
				{
					// A closed connection is dropped by its receive loop.
				}
			}
		}

		public GameServer(AccountStore store)
		{
			m_Store = store;
			// One key for the whole server: every client gets it in the clear and both sides expand it.
			byte[] key = RandomNumberGenerator.GetBytes(256);
			m_KeyFrame = PacketWriter.KeyFrame(key);
			lock (PacketWriter.FilterLock)
				AES.KeyExpansion(key, 256);

			m_Handlers[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_RegisterAccount] = OnRegisterAccount;
			m_Handlers[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_STARTLOGIN] = OnStartLogin;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_PingCheck] = OnPingCheck;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_RequestChargeShopList] = OnRequestChargeShopList;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_UseItem] = OnUseItem;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_BuyItemsInChangeShop] = OnBuyItemsInChangeShop;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_ReadMail] = OnReadMail;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DeleteMail] = OnDeleteMail;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_PKListRequest] = OnPKListRequest;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetRandomEnemyList] = OnGetRandomEnemyList;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SearchPlayerByName] = OnSearchPlayerByName;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SearchOnlinePlayerByLevelRange] = OnSearchOnlinePlayerByLevelRange;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildSearch] = OnGuildSearch;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoChallengeQuest] = OnDoChallengeQuest;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_MixProduct] = OnMixProduct;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_UpgradeCard] = OnUpgradeCard;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_AwakeCard] = OnAwakeCard;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetShareReward] = OnGetShareReward;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SendFriendRequest] = OnSendFriendRequest;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_AcceptFriendRequest] = OnAcceptFriendRequest;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DeleteFriend] = OnDeleteFriend;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetMailAttachment] = OnGetMailAttachment;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SendMail] = OnSendMail;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SellCard] = OnSellCard;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SafeLockCard] = OnSafeLockCard;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetCardListReward] = OnGetCardListReward;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_ChangeName] = OnChangeName;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetStartCharacter] = OnGetStartCharacter;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_ChangePosition] = OnChangePosition;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_ChangeFormation] = OnChangeFormation;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_PerformNewbieAction] = OnPerformNewbieAction;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_PreFightGetResult] = OnPreFightGetResult;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoFight] = OnDoFight;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoFriendFight] = OnDoFriendFight;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoGuildMemberFight] = OnDoGuildMemberFight;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetStackItemPlayerList] = OnGetStackItemPlayerList;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_SetEnableDefendTeam] = OnSetEnableDefendTeam;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetRankingList] = OnGetRankingList;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetRandomEnemyDetail] = OnGetRandomEnemyDetail;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoAttackRandomEnemy] = OnDoAttackRandomEnemy;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GetHelper] = OnGetHelper;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoAttackRandomEnemyWithHelp] = OnDoAttackRandomEnemyWithHelp;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildCreate] = OnGuildCreate;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildApply] = OnGuildApply;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildGetApplyList] = OnGuildGetApplyList;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildMemberFunction] = OnGuildMemberFunction;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildEditPost] = OnGuildEditPost;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildEditInfoMsg] = OnGuildEditInfoMsg;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildSendChatMsg] = OnGuildSendChatMsg;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildGetHistory] = OnGuildGetHistory;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_DoQuest] = OnDoQuest;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_ResetStoryChapter] = OnResetStoryChapter;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildItemBuy] = OnGuildItemBuy;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildActivateBuff] = OnGuildActivateBuff;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildRerollBuff] = OnGuildRerollBuff;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildDoQuest] = OnGuildDoQuest;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildChangeDefPost] = OnGuildChangeDefPost;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildGetBattleTargetList] = OnGuildGetBattleTargetList;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildDeclareBattle] = OnGuildDeclareBattle;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildBattleAttack] = OnGuildBattleAttack;
			m_Handlers[(ushort)RPC_Player_Enum.RPC_Player_GuildGetBattleHistory] = OnGuildGetBattleHistory;
		}

		public void Start(int port, int httpPort)
		{
			m_Listener = new TcpListener(IPAddress.Loopback, port);
			m_Listener.Start();
			Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			StartHttp(httpPort);
			new Thread(AcceptLoop) { IsBackground = true }.Start();
			new Thread(HttpLoop) { IsBackground = true }.Start();
			new Thread(RecoveryLoop) { IsBackground = true }.Start();
		}

		void StartHttp(int httpPort)
		{
			// HttpListener cannot pick a port itself: for 0, ask the system for a free one and retry on a race.
			for (int attempt = 0; ; ++attempt)
			{
				int port = httpPort != 0 ? httpPort : FreePort();
				m_Http = new HttpListener();
				m_Http.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try
				{
					m_Http.Start();
					HttpPort = port;
					return;
				}
				catch (HttpListenerException)
				{
					m_Http.Close();
					if (httpPort != 0 || attempt >= 10)
						throw;
				}
			}
		}

		static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		// The server list the client's Main reads: ID,HostName,Host,Port,state a line; the event banner at BANNER_PATH.
		void HttpLoop()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = m_Http.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					bool banner = context.Request.Url.AbsolutePath == BANNER_PATH;
					string list = m_Store.server.id + "," + m_Store.server.name + ",127.0.0.1," + Port + "," + m_Store.server.state + "\n";
					byte[] body = banner ? s_BlankImage : Encoding.UTF8.GetBytes(list);
					context.Response.ContentType = banner ? "image/png" : "text/plain; charset=utf-8";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		void AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = m_Listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				client.NoDelay = true;
				Connection connection = new Connection { client = client, stream = client.GetStream() };
				lock (m_Connections)
					m_Connections.Add(connection);
				new Thread(() => Serve(connection)) { IsBackground = true }.Start();
			}
		}

		void Serve(Connection c)
		{
			try
			{
				c.Send(m_KeyFrame);
				byte[] sizeBytes = new byte[2];
				while (true)
				{
					c.stream.ReadExactly(sizeBytes, 0, 2);
					ushort size = BitConverter.ToUInt16(sizeBytes, 0);
					if (size < PacketBuff.BUFFER_HEADER_SIZE + 6)
						break;
					byte[] frame = new byte[size];
					sizeBytes.CopyTo(frame, 0);
					c.stream.ReadExactly(frame, 2, size - 2);
					PacketBuff pb = Open(frame);
					if (pb == null)
						continue;
					try
					{
						Dispatch(c, pb);
					}
					catch (Exception e)
					{
						Console.Error.WriteLine("GameServer: request " + pb.header.RPCID + " failed: " + e.Message);
					}
					PacketBuff.ReleaseInstance(pb);
				}
			}
			catch (Exception)
			{
				// Closed or broken connection: dropped quietly.
			}
			lock (m_Connections)
				m_Connections.Remove(c);
			c.client.Close();
		}

		// The mirror of the seal: header, decrypt, decompress, CRC, context. Null for a bad CRC.
		static PacketBuff Open(byte[] frame)
		{
			PacketBuff pb = PacketBuff.CreateInstance();
			pb.SetData(frame, (ushort)frame.Length, (ushort)Math.Max(frame.Length, PacketBuff.BufferDefaultSize));
			pb.SetCursor(PacketBuff.BUFFER_HEADER_SIZE);
			pb.Read(ref pb.header);
			lock (PacketWriter.FilterLock)
			{
				MiddleFilter.Decrypt(ref pb, Main.gGlobal.GetSecret(pb.header.RPCID));
				MiddleFilter.Decompress(ref pb);
				if (!MiddleFilter.IsValidCRC(pb))
				{
					Console.Error.WriteLine("GameServer: request " + pb.header.RPCID + " dropped: bad CRC");
					PacketBuff.ReleaseInstance(pb);
					return null;
				}
			}
			pb.Read(ref pb.context);
			return pb;
		}

		void Dispatch(Connection c, PacketBuff pb)
		{
			ushort id = pb.header.RPCID;
			Action<Connection, PacketBuff> handler;
			if (!m_Handlers.TryGetValue(id, out handler))
			{
				Console.Error.WriteLine("GameServer: unknown request " + id + " ignored");
				return;
			}
			lock (m_Store)
			{
				if (id >= (ushort)RPC_Player_Enum.RPC_Player_ENUM_ST && id <= (ushort)RPC_Player_Enum.RPC_Player_ENUM_ED)
				{
					RPCNetID target = new RPCNetID();
					pb.Read(ref target);
					if (c.account == null || !target.Equals(PacketWriter.NetId(c.account.netId)))
					{
						Console.Error.WriteLine("GameServer: request " + id + " for a player not logged in here, ignored");
						return;
					}
				}
				handler(c, pb);
				// However a card came, one the player never had joins the collection.
				if (c.account != null)
					Collect(c, false);
			}
		}

		void OnRegisterAccount(Connection c, PacketBuff pb)
		{
			string loginName = "", password = "", nickName = "", email = "";
			byte gangster = 0, acctType = 0, phoneType = 0;
			pb.Read(ref loginName);
			pb.Read(ref password);
			pb.Read(ref nickName);
			pb.Read(ref gangster);
			pb.Read(ref acctType);
			pb.Read(ref email);
			pb.Read(ref phoneType);

			if (string.IsNullOrEmpty(loginName))
				c.Send(PacketWriter.CreateAccountResult(0, CreateResult.CREATE_ACCT_NO_LOGINNAME, acctType));
			else if (m_Store.Find(loginName) != null)
				c.Send(PacketWriter.CreateAccountResult(0, CreateResult.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS, acctType));
			else if (!string.IsNullOrEmpty(nickName) && m_Store.FindByNickName(nickName) != null)
				c.Send(PacketWriter.CreateAccountResult(0, CreateResult.CREATE_ACCT_NICKNAME_ALREADY_EXISTS, acctType));
			else
			{
				Account account = m_Store.Create(loginName, password, nickName, acctType);
				c.Send(PacketWriter.CreateAccountResult(account.uid, CreateResult.CREATE_ACCT_SUCCESS, acctType));
			}
		}

		void OnStartLogin(Connection c, PacketBuff pb)
		{
			uint ip = 0;
			string loginName = "", password = "";
			bool reconnect = false;
			byte acctType = 0;
			pb.Read(ref ip);
			pb.Read(ref loginName);
			pb.Read(ref password);
			pb.Read(ref reconnect);
			pb.Read(ref acctType);

			Account a = m_Store.Find(loginName);
			if (a == null)
			{
				c.Send(PacketWriter.LoginResult(LoginResult.LOGIN_FAILED_ACC_NOT_EXISTS));
				return;
			}
			if (a.password != password)
			{
				c.Send(PacketWriter.LoginResult(LoginResult.LOGIN_FAILED_WRONG_PASSWORD));
				return;
			}
			// A session of the same account elsewhere is logged out.
			foreach (Connection other in Connections())
			{
				if (other != c && other.account == a)
				{
					other.Send(PacketWriter.Logout(true));
					other.account = null;
				}
			}
			c.account = a;
			uint now = AccountStore.Now();
			RenewContests(a, now);
			List<Account> friends = new List<Account>();
			foreach (string name in a.friends)
			{
				Account friend = m_Store.Find(name);
				if (friend != null)
					friends.Add(friend);
			}
			c.Send(PacketWriter.LoginResult(LoginResult.LOGIN_SUCCESSED));
			c.Send(PacketWriter.SynPlayer(a, now));
			c.Send(PacketWriter.SynAccount(a, now));
			c.Send(PacketWriter.SynPartnerGrp(a, a.partners, false));
			c.Send(PacketWriter.SynItemGrp(a, a.items, false));
			c.Send(PacketWriter.SynStackItemGrp(a, a.stackItems, false));
			c.Send(PacketWriter.SynTeamFormationGrp(a, a.teams));
			c.Send(PacketWriter.SynFriendGrp(a, friends));
			AccountStore.Guild guild = GuildOf(a);
			if (guild != null)
				SendGuild(c, guild);
			c.Send(PacketWriter.SynMailGrp(a, a.mails, true));
			c.Send(PacketWriter.SynChapterGrp(a, a.chapters));
			c.Send(PacketWriter.SynQuestHisGrp(a, a.questHistory));
			c.Send(PacketWriter.SynEventTime(a, m_Store.events, m_Store.startTime));
			Collect(c, true);
			GiveDailyReward(c, now);
			SendNewPlayerState(c);
			a.updateTime = now;
		}

		// The truce items (Truce Flag, Empty City Scroll) each add this much truce time.
		const uint TRUCE_ITEM_SECONDS = 4 * 3600;

		void OnRequestChargeShopList(Connection c, PacketBuff pb)
		{
			c.Send(PacketWriter.RequestChargeShopList(c.account, m_Store.shop));
		}

		// Uses one held truce item; any other item, or none held, fails with item id 0.
		void OnUseItem(Connection c, PacketBuff pb)
		{
			uint itemId = 0;
			pb.Read(ref itemId);
			Account a = c.account;
			Account.StackItem held = a.stackItems.Find(s => s.stackItemId == itemId && s.stack > 0);
			if (held == null || (itemId != 2300600 && itemId != 2300700))
			{
				c.Send(PacketWriter.StackItemGet(a, 0));
				return;
			}
			uint now = AccountStore.Now();
			held.stack--;
			a.stopWarUntil = Math.Max(a.stopWarUntil, now) + TRUCE_ITEM_SECONDS;
			c.Send(PacketWriter.SynStackItemGrp(a, new List<Account.StackItem> { held }, false));
			c.Send(PacketWriter.SynAccount(a, now));
			c.Send(PacketWriter.StackItemGet(a, itemId));
		}

		// Pays a GO-coin box of the shop: type 1 gives a partner card, the others one of the stack item.
		void OnBuyItemsInChangeShop(Connection c, PacketBuff pb)
		{
			uint listId = 0;
			pb.Read(ref listId);
			Account a = c.account;
			AccountStore.ChargeBox box = m_Store.shop.Find(b => b.listId == listId);
			if (box == null || box.buyHprice > 0 || a.gMoney < box.buyGprice)
			{
				c.Send(PacketWriter.ActionError(a, 3, 0));
				return;
			}
			a.gMoney -= box.buyGprice;
			List<uint> idTypes = new List<uint>(), ids = new List<uint>();
			if (box.type == 1)
			{
				Account.Partner p = new Account.Partner { uid = m_Store.NewUid(), partnerId = box.productId, netId = m_Store.NewNetId() };
				a.partners.Add(p);
				c.Send(PacketWriter.SynPartnerGrp(a, new List<Account.Partner> { p }, false));
				idTypes.Add(1);
				ids.Add(box.productId);
			}
			else
			{
				Account.StackItem s = a.stackItems.Find(x => x.stackItemId == box.productId);
				if (s == null)
				{
					s = new Account.StackItem { uid = m_Store.NewUid(), stackItemId = box.productId, netId = m_Store.NewNetId() };
					a.stackItems.Add(s);
				}
				s.stack++;
				c.Send(PacketWriter.SynStackItemGrp(a, new List<Account.StackItem> { s }, true));
			}
			c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
			c.Send(PacketWriter.BuyItemsInChangeShop(a, listId, idTypes, ids));
		}

		void OnReadMail(Connection c, PacketBuff pb)
		{
			List<uint> ids = new List<uint>();
			pb.Read(ref ids);
			foreach (Account.Mail m in c.account.mails)
				m.read |= ids.Contains(m.mailId);
		}

		void OnDeleteMail(Connection c, PacketBuff pb)
		{
			List<uint> ids = new List<uint>();
			pb.Read(ref ids);
			int removed = c.account.mails.RemoveAll(m => ids.Contains(m.mailId));
			c.Send(PacketWriter.DeleteMail(c.account, ids, removed == ids.Count));
		}

		void OnPingCheck(Connection c, PacketBuff pb)
		{
			uint iTime = 0;
			pb.Read(ref iTime);
			c.Send(PacketWriter.PingCheck(c.account, iTime, AccountStore.Now()));
		}

		// Other players whose nickname holds the name, in any case.
		void OnSearchPlayerByName(Connection c, PacketBuff pb)
		{
			string name = "";
			pb.Read(ref name);
			c.Send(PacketWriter.SearchOnlinePlayerByLevelRange(c.account, m_Store.accounts.FindAll(a => a != c.account && a.nickName.Contains(name, StringComparison.OrdinalIgnoreCase))));
		}

		// Other players within range levels of the player's own.
		void OnSearchOnlinePlayerByLevelRange(Connection c, PacketBuff pb)
		{
			byte range = 0;
			pb.Read(ref range);
			c.Send(PacketWriter.SearchOnlinePlayerByLevelRange(c.account, m_Store.accounts.FindAll(a => a != c.account && Math.Abs(a.LV - c.account.LV) <= range)));
		}

		// The page of ten ranks that holds the asked rank (clamped to the first and last), among the
		// guilds whose name holds guildName.
		void OnGuildSearch(Connection c, PacketBuff pb)
		{
			uint rank = 0;
			string guildName = "";
			pb.Read(ref rank);
			pb.Read(ref guildName);
			List<AccountStore.Guild> found = m_Store.guilds.FindAll(g => g.name.Contains(guildName));
			int first = found.Count == 0 ? 0 : (Math.Clamp((int)rank, 1, found.Count) - 1) / 10 * 10;
			c.Send(PacketWriter.GuildSearch(c.account, (uint)first + 1, (uint)found.Count, found.GetRange(first, Math.Min(10, found.Count - first)), 0, m_Store.NewNetId));
		}

		// Every other player may be fought.
		void OnPKListRequest(Connection c, PacketBuff pb)
		{
			c.Send(PacketWriter.PKList(c.account, m_Store.accounts.FindAll(a => a != c.account)));
		}

		// The full list of the strong enemies the player found.
		void OnGetRandomEnemyList(Connection c, PacketBuff pb)
		{
			c.Send(PacketWriter.RandomEnemyList(c.account, c.account.randomEnemies, true));
		}

		// Fights the challenge's enemies with the player's battle team; the first win gives the challenge's
		// reward and a quest history entry that marks it cleared.
		void OnDoChallengeQuest(Connection c, PacketBuff pb)
		{
			uint challengeId = 0;
			pb.Read(ref challengeId);
			Account a = c.account;
			CSVManager csv = Main.gGlobal.gCSVManager;
			AccountStore.Challenge challenge = m_Store.challenges.Find(x => x.challengeId == challengeId);
			RTPChallengeCSV row = null;
			foreach (RTPChallengeChapterCSV chapter in csv.m_rtpChallengeChapterData.m_normalChallengeChapterDataMap.Values.Concat(csv.m_rtpChallengeChapterData.m_storyChallengeChapterDataMap.Values))
			{
				Dictionary<uint, RTPChallengeCSV> map = csv.m_rtpChallengeData.GetChallengeMap(chapter.Challenge_ChapterID);
				if (row == null && map != null)
					map.TryGetValue(challengeId, out row);
			}
			List<Battle.Fighter> own = Battle.TeamFighters(a);
			if (challenge == null || row == null || own.Count == 0)
			{
				c.Send(PacketWriter.DoChallengeQuest(a, 1));
				return;
			}
			Battle b = Battle.Fight(own, challenge.enemies, OpeningSkill);
			c.Send(PacketWriter.DoChallengeQuest(a, 0));
			c.Send(PacketWriter.BattleResult(a, b, (byte)CommonEnum.BattleType.BATTLE_TYPE_SNATCH, row.Challenge_Name, m_Store.NewNetId));
			if (!b.win)
				return;
			Account.QuestHis his = a.questHistory.Find(q => q.questId == challengeId);
			if (his == null)
			{
				his = new Account.QuestHis { questId = challengeId, state = 1, netId = m_Store.NewNetId() };
				a.questHistory.Add(his);
				if (row.Challenge_RewardType == RTPChallengeCSV.REWARD_TYPE_GEM)
				{
					a.gem += row.Challenge_RewardNum;
					c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
				}
				else
					GiveCards(c, row.Challenge_RewardType == RTPChallengeCSV.REWARD_TYPE_PARTNER, row.Challenge_RewardID, row.Challenge_RewardNum);
				c.Send(PacketWriter.ChallengeQuestRewards(a, row.Challenge_RewardType, row.Challenge_RewardID, row.Challenge_RewardNum));
			}
			his.lastFinishTime = AccountStore.Now();
			c.Send(PacketWriter.SynQuestHisGrp(a, new List<Account.QuestHis> { his }));
		}

		// A partner's opening skill (its first) and the skill's type, or 0.
		static (uint, uint) OpeningSkill(uint partnerId)
		{
			CSVManager csv = Main.gGlobal.gCSVManager;
			RTPPartnerCSV p = csv.m_rtpPartnerData.GetRTPPartnerData(partnerId);
			RTPSkillCSV skill = p == null ? null : csv.m_rtpSkillData.GetRTPSkillData(p.Char_skill1ID);
			return skill == null ? (0u, 0u) : (skill.Skill_id, skill.Skill_Type);
		}

		// Combines a fusion recipe: each material is one item card of the player's, used up; without all of
		// them nothing is combined. Product type 0 is an item card, any other a partner card.
		void OnMixProduct(Connection c, PacketBuff pb)
		{
			uint productId = 0;
			pb.Read(ref productId);
			Account a = c.account;
			RTPItemFusionCSV recipe;
			List<Account.Item> used = new List<Account.Item>();
			if (Main.gGlobal.gCSVManager.m_rtpFusionData.m_itemFusionDataMap.TryGetValue(productId, out recipe))
			{
				for (int i = 0; i < recipe.item_NumofColumn && i < recipe.item_F.Length; ++i)
				{
					Account.Item item = a.items.Find(x => x.itemId == recipe.item_F[i] && !used.Contains(x));
					if (item != null)
						used.Add(item);
				}
			}
			if (recipe == null || used.Count < recipe.item_NumofColumn)
			{
				c.Send(PacketWriter.MixProduct(a, 0, 0));
				return;
			}
			a.items.RemoveAll(used.Contains);
			c.Send(PacketWriter.SynCardDeleteGrp(a, new List<uint>(), used.ConvertAll(x => x.uid)));
			bool partner = recipe.item_idtype != 0;
			GiveCards(c, partner, productId, 1);
			c.Send(PacketWriter.MixProduct(a, (uint)(partner ? Common.CardType.CARD_TYPE_PARTNER : Common.CardType.CARD_TYPE_ITEM), productId));
		}

		// The enhance screen's prices: 50 x this a material of that rarity; awake by the partner's rarity.
		static readonly uint[] RARE_COST = { 1, 1, 2, 4, 7, 11 };
		static readonly uint[] AWAKE_PRICE = { 0, 0, 0, 10000, 20000, 40000 };
		const uint AWAKE_STAMP_ID = 2301000;
		static RTPShareRewardData s_ShareRewards;

		// UpgradeCard: a partner at its highest level with a reincarnation and two partner materials stars
		// up (it becomes the reincarnation at LV 1, the new row's starting stats added); otherwise the
		// card gains 100 x (rarity + 1) x LV exp a material, doubled while a great-success event (type 1)
		// runs, levelling up by the table's Up values to its MaxLV. Materials of the other kind, unknown
		// ones or too little money: an action error and nothing changes.
		void OnUpgradeCard(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			byte cardType = 0;
			List<uint> uids = new List<uint>();
			pb.Read(ref uid);
			pb.Read(ref cardType);
			pb.Read(ref uids);
			Account a = c.account;
			CSVManager csv = Main.gGlobal.gCSVManager;
			bool isPartner = cardType == (byte)Common.CardType.CARD_TYPE_PARTNER;
			Account.Partner p = isPartner ? a.partners.Find(x => x.uid == uid) : null;
			Account.Item item = isPartner ? null : a.items.Find(x => x.uid == uid);
			List<Account.Partner> ps = isPartner ? a.partners.FindAll(x => x.uid != uid && uids.Contains(x.uid)) : new List<Account.Partner>();
			List<Account.Item> its = isPartner ? new List<Account.Item>() : a.items.FindAll(x => x.uid != uid && uids.Contains(x.uid));
			RTPPartnerCSV row = p != null ? csv.m_rtpPartnerData.GetRTPPartnerData(p.partnerId) : null;
			RTPItemCSV itemRow = item != null ? csv.m_rtpItemData.GetRTPItemData(item.itemId) : null;
			uint cost = 0, gain = 0;
			foreach (Account.Partner m in ps)
			{
				uint rare = csv.m_rtpPartnerData.GetRTPPartnerData(m.partnerId).Char_Rare;
				cost += RARE_COST[rare] * 50;
				gain += 100 * (rare + 1) * m.LV;
			}
			foreach (Account.Item m in its)
			{
				cost += RARE_COST[m.rare] * 50;
				gain += 100 * (m.rare + 1u) * m.LV;
			}
			ushort maxLV = row != null ? row.Char_MaxLV : itemRow != null ? itemRow.Item_MaxLV : (ushort)0;
			bool starUp = row != null && p.LV >= maxLV && row.Char_Reincarnation_id != 0;
			if ((row == null && itemRow == null) || uids.Count == 0 || ps.Count + its.Count != uids.Count || cost > a.money
				|| (starUp ? ps.Count != 2 : p != null ? p.LV >= maxLV : item.LV >= maxLV))
			{
				c.Send(PacketWriter.ActionError(a, 3, 0));
				return;
			}
			UpgradeInfo org = p != null ? Info(p.partnerId, p.LV, p.exp, p.str, p.@int, p.arms, (byte)row.Char_Rare) : Info(item.itemId, item.LV, item.exp, item.str, item.@int, item.arms, item.rare);
			bool great = EventRunning(1);
			List<uint> nextExps = new List<uint>();
			if (starUp)
			{
				RTPPartnerCSV star = csv.m_rtpPartnerData.GetRTPPartnerData(row.Char_Reincarnation_id);
				p.partnerId = star.Char_id;
				p.LV = 1;
				p.exp = 0;
				p.str += star.Char_StSTR;
				p.@int += star.Char_StINT;
				p.arms += star.Char_StHP;
				row = star;
			}
			else if (p != null)
				LevelUp(ref p.LV, ref p.exp, great ? gain * 2 : gain, maxLV, ref p.str, row.Char_UpSTR, ref p.@int, row.Char_UpINT, ref p.arms, row.Char_UpHP, nextExps);
			else
				LevelUp(ref item.LV, ref item.exp, great ? gain * 2 : gain, maxLV, ref item.str, itemRow.Item_UpSTR, ref item.@int, itemRow.Item_UpINT, ref item.arms, itemRow.Item_UpHP, nextExps);
			UpgradeInfo last = p != null ? Info(p.partnerId, p.LV, p.exp, p.str, p.@int, p.arms, (byte)row.Char_Rare) : Info(item.itemId, item.LV, item.exp, item.str, item.@int, item.arms, item.rare);
			a.money -= cost;
			a.partners.RemoveAll(ps.Contains);
			a.items.RemoveAll(its.Contains);
			uint now = AccountStore.Now();
			c.Send(PacketWriter.SynAccount(a, now));
			if (p != null)
				c.Send(PacketWriter.SynPartnerGrp(a, new List<Account.Partner> { p }, false));
			else
				c.Send(PacketWriter.SynItemGrp(a, new List<Account.Item> { item }, false));
			c.Send(PacketWriter.SynCardDeleteGrp(a, ps.ConvertAll(x => x.uid), its.ConvertAll(x => x.uid)));
			// Used-up cards leave their team slots.
			if (LeaveTeams(a, uids))
				c.Send(PacketWriter.SynTeamFormationGrp(a, a.teams));
			c.Send(PacketWriter.UpgradeCardResult(a, org, last, nextExps, great));
		}

		static void LevelUp(ref ushort lv, ref uint exp, uint gain, ushort maxLV, ref uint str, uint upStr, ref uint @int, uint upInt, ref uint arms, uint upArms, List<uint> nextExps)
		{
			exp += gain;
			while (lv < maxLV && exp >= Account.NextLevelExp(lv))
			{
				exp -= Account.NextLevelExp(lv);
				++lv;
				str += upStr;
				@int += upInt;
				arms += upArms;
				nextExps.Add(Account.NextLevelExp(lv));
			}
			if (lv >= maxLV)
				exp = 0;
		}

		UpgradeInfo Info(uint id, ushort lv, uint exp, uint str, uint @int, uint arms, byte rare)
		{
			UpgradeInfo u = new UpgradeInfo { partner_id = id, LV = lv, exp = exp, nextExp = Account.NextLevelExp(lv), base_STR = str, base_INT = @int, base_ARMS = arms, rare = rare };
			u.m_netId = PacketWriter.NetId(m_Store.NewNetId());
			return u;
		}

		bool EventRunning(ushort type)
		{
			long now = AccountStore.Now();
			return m_Store.events.Exists(e => e.type == type && now >= m_Store.startTime + e.startIn && now < m_Store.startTime + e.endIn);
		}

		// AwakeCard: a partner at its highest level with an awake id, one awake stamp and the price of
		// its rarity becomes its awakened row (level and stats kept); otherwise "awake condition not met".
		void OnAwakeCard(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			pb.Read(ref uid);
			Account a = c.account;
			Account.Partner p = a.partners.Find(x => x.uid == uid);
			RTPPartnerCSV row = p != null ? Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(p.partnerId) : null;
			Account.StackItem stamp = a.stackItems.Find(x => x.stackItemId == AWAKE_STAMP_ID && x.stack > 0);
			if (row == null || p.LV < row.Char_MaxLV || row.Char_Awake_id == 0 || stamp == null || AWAKE_PRICE[row.Char_Rare] > a.money)
			{
				c.Send(PacketWriter.ActionError(a, 2, 3));
				return;
			}
			RTPPartnerCSV awake = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(row.Char_Awake_id);
			UpgradeInfo org = Info(p.partnerId, p.LV, p.exp, p.str, p.@int, p.arms, (byte)row.Char_Rare);
			a.money -= AWAKE_PRICE[row.Char_Rare];
			stamp.stack--;
			p.partnerId = awake.Char_id;
			c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
			c.Send(PacketWriter.SynStackItemGrp(a, new List<Account.StackItem> { stamp }, false));
			c.Send(PacketWriter.SynPartnerGrp(a, new List<Account.Partner> { p }, false));
			c.Send(PacketWriter.AwakeCard(a, org, Info(p.partnerId, p.LV, p.exp, p.str, p.@int, p.arms, (byte)awake.Char_Rare)));
		}

		// GetShareReward: once a day a reward of the share table (type 1 an item card, else gems);
		// reward 0 when it was given today or is unknown.
		void OnGetShareReward(Connection c, PacketBuff pb)
		{
			int rewardId = 0;
			pb.Read(ref rewardId);
			Account a = c.account;
			if (s_ShareRewards == null)
				s_ShareRewards = new RTPShareRewardData("RTPShareReward");
			RTPShareRewardCSV row = s_ShareRewards.GetDayShareReward(rewardId);
			uint today = AccountStore.Now() / 86400, last;
			if (row == null || (a.sharedRewardDays.TryGetValue(rewardId, out last) && last == today))
			{
				c.Send(PacketWriter.ShareReward(a, 0, 0, 0));
				return;
			}
			a.sharedRewardDays[rewardId] = today;
			uint itemId = 0;
			if (row.ShareReward_Type == 1)
				GiveCards(c, false, itemId = row.ShareReward_RewardID, row.ShareReward_Num);
			else
			{
				a.gem += row.ShareReward_Num;
				c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
			}
			c.Send(PacketWriter.ShareReward(a, (ushort)rewardId, 0, itemId));
		}

		// Adds count partner cards, item cards, or one stack of a stack item (item types 5-7), with the
		// table's starting values, and syncs them without the client's own pop-up.
		void GiveCards(Connection c, bool partner, uint id, uint count)
		{
			Account a = c.account;
			CSVManager csv = Main.gGlobal.gCSVManager;
			RTPItemCSV item = partner ? null : csv.m_rtpItemData.GetRTPItemData(id);
			if (partner)
			{
				RTPPartnerCSV data = csv.m_rtpPartnerData.GetRTPPartnerData(id);
				List<Account.Partner> added = new List<Account.Partner>();
				for (uint i = 0; i < count && data != null; ++i)
					added.Add(new Account.Partner { uid = m_Store.NewUid(), partnerId = id, str = data.Char_StSTR, @int = data.Char_StINT, arms = data.Char_StHP, netId = m_Store.NewNetId() });
				a.partners.AddRange(added);
				c.Send(PacketWriter.SynPartnerGrp(a, added, false));
			}
			else if (item != null && item.Item_type >= RTPItemCSV.ITEM_TYPE_STACK_ITEM && item.Item_type <= RTPItemCSV.ITEM_TYPE_STAMP)
			{
				Account.StackItem s = a.stackItems.Find(x => x.stackItemId == id);
				if (s == null)
				{
					s = new Account.StackItem { uid = m_Store.NewUid(), stackItemId = id, netId = m_Store.NewNetId() };
					a.stackItems.Add(s);
				}
				s.stack += count;
				c.Send(PacketWriter.SynStackItemGrp(a, new List<Account.StackItem> { s }, false));
			}
			else if (item != null)
			{
				List<Account.Item> added = new List<Account.Item>();
				for (uint i = 0; i < count; ++i)
					added.Add(new Account.Item { uid = m_Store.NewUid(), itemId = id, rare = (byte)item.Item_rare, str = item.Item_STR, @int = item.Item_INT, arms = item.Item_HP, netId = m_Store.NewNetId() });
				a.items.AddRange(added);
				c.Send(PacketWriter.SynItemGrp(a, added, false));
			}
		}

		List<Connection> Connections()
		{
			lock (m_Connections)
				return new List<Connection>(m_Connections);
		}

		// A frame to the player, when online.
		void SendTo(Account account, byte[] frame)
		{
			foreach (Connection other in Connections())
			{
				if (other.account == account)
					other.Send(frame);
			}
		}

		// One stdin command; false for quit.
		public bool Command(string line)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return true;
			switch (words[0])
			{
			case "quit":
				return false;
			case "logout":
			{
				bool found = false;
				lock (m_Store)
				{
					foreach (Connection c in Connections())
					{
						if (c.account != null && words.Length > 1 && c.account.loginName == words[1])
						{
							c.Send(PacketWriter.Logout(true));
							c.account = null;
							found = true;
						}
					}
				}
				if (!found)
					Console.Error.WriteLine("GameServer: logout: no client logged in as " + (words.Length > 1 ? words[1] : "?"));
				break;
			}
			case "message":
			{
				ushort type;
				if (words.Length < 3 || !ushort.TryParse(words[1], out type))
				{
					Console.Error.WriteLine("GameServer: usage: message <type> <text>");
					break;
				}
				byte[] frame = PacketWriter.ReciveMessage(new List<string> { words[2] }, new List<ushort> { type });
				foreach (Connection c in Connections())
				{
					if (c.account != null)
						c.Send(frame);
				}
				break;
			}
			default:
				Console.Error.WriteLine("GameServer: unknown command " + words[0] + " (logout <loginName>, message <type> <text>, quit)");
				break;
			}
			return true;
		}
	}
}
