// The game server stand-in: the game port on 127.0.0.1 (a thread per client), the server list over HTTP,
// and the replies to the client's requests, computed from the AccountStore.
using System;
using System.Collections.Generic;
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
	public class GameServer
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
		}

		public void Start(int port, int httpPort)
		{
			m_Listener = new TcpListener(IPAddress.Loopback, port);
			m_Listener.Start();
			Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			StartHttp(httpPort);
			new Thread(AcceptLoop) { IsBackground = true }.Start();
			new Thread(HttpLoop) { IsBackground = true }.Start();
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

		// The server list the client's Main reads: ID,HostName,Host,Port,state a line.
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
					string list = m_Store.server.id + "," + m_Store.server.name + ",127.0.0.1," + Port + "," + m_Store.server.state + "\n";
					byte[] body = Encoding.UTF8.GetBytes(list);
					context.Response.ContentType = "text/plain; charset=utf-8";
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
			c.Send(PacketWriter.SynMailGrp(a, a.mails, true));
			c.Send(PacketWriter.SynChapterGrp(a, a.chapters));
			c.Send(PacketWriter.SynQuestHisGrp(a, a.questHistory));
			c.Send(PacketWriter.SynEventTime(a, m_Store.events, m_Store.startTime));
			if (a.dailyReward.rewardId > 0)
				c.Send(PacketWriter.DailyReward(a));
			a.updateTime = now;
		}

		void OnPingCheck(Connection c, PacketBuff pb)
		{
			uint iTime = 0;
			pb.Read(ref iTime);
			c.Send(PacketWriter.PingCheck(c.account, iTime, AccountStore.Now()));
		}

		List<Connection> Connections()
		{
			lock (m_Connections)
				return new List<Connection>(m_Connections);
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
