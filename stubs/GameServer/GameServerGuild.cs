// The game server stand-in: the guilds (create, apply, the leader's answers, members and posts, notices, board
// and history), kept in the AccountStore. Every change of a guild goes to its online members as CB_SynGuild and
// the whole member list (CB_SynGuildMember type 0).
using System.Collections.Generic;
using Dradenia.Network;
using Guild = GameServerStandIn.AccountStore.Guild;
using Record = GameServerStandIn.AccountStore.Record;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		static readonly string[] POST_NAMES = { "a member", "assistant", "leader" };

		Guild GuildOf(Account a)
		{
			return a.guildUID == 0 ? null : m_Store.guilds.Find(g => g.uid == a.guildUID);
		}

		// What a member's login gets: the shop's cool-downs, the guild (with the war it fights) and its member
		// list.
		void SendGuild(Connection c, Guild g)
		{
			AccountStore.War war = LastWar(g);
			c.Send(SynGuildItemList(c.account, g));
			c.Send(PacketWriter.SynGuild(c.account, g, m_Store.NewNetId(), Fought(war) ? war : null, m_Store));
			c.Send(PacketWriter.SynGuildMember(c.account, 0, g, g.members, m_Store));
		}

		List<Connection> OnlineMembers(Guild g)
		{
			return Connections().FindAll(c => c.account != null && g.Find(c.account.uid) != null);
		}

		void SyncGuild(Guild g)
		{
			foreach (Connection c in OnlineMembers(g))
				SendGuild(c, g);
		}

		void AddHistory(Guild g, string msg)
		{
			g.history.Add(new Record { time = AccountStore.Now(), msg = msg });
		}

		// The account joins the guild (or leaves it, for null); its own client learns it from CB_SynAccount.
		void SetGuild(Account a, Guild g)
		{
			a.guildUID = g == null ? 0 : g.uid;
			a.guildName = g == null ? "" : g.name;
			SendTo(a, PacketWriter.SynAccount(a, AccountStore.Now()));
		}

		// 2 when the player is in a guild, 4 for a blank name, 3 for a name taken; otherwise the player
		// leads a new guild of one member. No price is kept, so the create type costs nothing (never 1).
		void OnGuildCreate(Connection c, PacketBuff pb)
		{
			byte createType = 0;
			string name = "";
			pb.Read(ref createType);
			pb.Read(ref name);
			Account a = c.account;
			byte result = (byte)(a.guildUID != 0 ? 2 : string.IsNullOrWhiteSpace(name) ? 4 : m_Store.guilds.Exists(g => g.name == name) ? 3 : 0);
			c.Send(PacketWriter.GuildResult(a, RPC_Player_Enum.RPC_Player_CB_GuildCreate, result));
			if (result != 0)
				return;
			Guild guild = new Guild { uid = m_Store.NewUid(), name = name, memberSize = 1 };
			guild.members.Add(new AccountStore.Member { uid = a.uid, post = 2 });
			m_Store.guilds.Add(guild);
			m_Store.RankGuilds();
			AddHistory(guild, a.nickName + " founded the guild.");
			SetGuild(a, guild);
			SendGuild(c, guild);
		}

		// 1 when the player is in a guild, or the guild is unknown, full or already applied to.
		void OnGuildApply(Connection c, PacketBuff pb)
		{
			uint guildUid = 0;
			string msg = "";
			pb.Read(ref guildUid);
			pb.Read(ref msg);
			Account a = c.account;
			Guild g = m_Store.guilds.Find(x => x.uid == guildUid);
			bool ok = a.guildUID == 0 && g != null && g.memberSize < g.memberMaxSize && !g.applications.Exists(x => x.uid == a.uid);
			if (ok)
			{
				g.applications.Add(new AccountStore.Application { uid = a.uid, msg = msg, createTime = AccountStore.Now() });
				AddHistory(g, a.nickName + " applied to join.");
			}
			c.Send(PacketWriter.GuildResult(a, RPC_Player_Enum.RPC_Player_CB_GuildApply, (byte)(ok ? 0 : 1)));
		}

		// The pending applications of the player's guild (none without a guild).
		void OnGuildGetApplyList(Connection c, PacketBuff pb)
		{
			Guild g = GuildOf(c.account);
			c.Send(PacketWriter.GuildGetApplyList(c.account, c.account.guildUID, g == null ? new List<AccountStore.Application>() : g.applications, m_Store));
		}

		// The leader's or assistant's answer to an application (the applicant joins if still free and there
		// is room), a kick by a higher post, or the player leaving (not the leader); 1 for anything else.
		// Whoever leaves gets CB_SynNoGuild, a new member the whole board.
		void OnGuildMemberFunction(Connection c, PacketBuff pb)
		{
			uint target = 0;
			byte action = 0;
			pb.Read(ref target);
			pb.Read(ref action);
			Account a = c.account;
			Guild g = GuildOf(a);
			Account other = m_Store.FindByUid(target);
			AccountStore.Application application = g == null ? null : g.applications.Find(x => x.uid == target);
			AccountStore.Member me = g == null ? null : g.Find(a.uid);
			AccountStore.Member member = g == null ? null : g.Find(target);
			bool ok = false;
			if (action == PanelGuild.MEMBER_ACCEPT)
				ok = application != null && me.post > 0 && other.guildUID == 0 && g.memberSize < g.memberMaxSize;
			else if (action == PanelGuild.MEMBER_REFUSE)
				ok = application != null && me.post > 0;
			else if (action == PanelGuild.MEMBER_KICK)
				ok = member != null && me.post > member.post;
			else if (action == PanelGuild.MEMBER_LEAVE)
				ok = me != null && member == me && me.post < 2;
			c.Send(PacketWriter.GuildMemberFunction(a, target, action, (byte)(ok ? 0 : 1)));
			if (!ok)
				return;
			g.applications.Remove(application);
			if (action == PanelGuild.MEMBER_REFUSE)
			{
				AddHistory(g, a.nickName + " turned " + other.nickName + " away.");
				return;
			}
			if (action == PanelGuild.MEMBER_ACCEPT)
			{
				g.members.Add(new AccountStore.Member { uid = target });
				g.memberSize++;
				AddHistory(g, a.nickName + " accepted " + other.nickName + ".");
			}
			else
			{
				g.members.Remove(member);
				g.memberSize--;
				AddHistory(g, action == PanelGuild.MEMBER_KICK ? a.nickName + " removed " + other.nickName + "." : a.nickName + " left the guild.");
			}
			SetGuild(other, action == PanelGuild.MEMBER_ACCEPT ? g : null);
			SyncGuild(g);
			SendTo(other, action == PanelGuild.MEMBER_ACCEPT ? PacketWriter.GuildSendChatMsg(other, 0, g.board) : PacketWriter.SynNoGuild(other));
		}

		// The leader gives another member a post; the assistant's and the leader's post have one holder, who
		// becomes a member. 1 otherwise.
		void OnGuildEditPost(Connection c, PacketBuff pb)
		{
			uint target = 0;
			byte post = 0;
			pb.Read(ref target);
			pb.Read(ref post);
			Account a = c.account;
			Guild g = GuildOf(a);
			AccountStore.Member member = g == null ? null : g.Find(target);
			bool ok = member != null && target != a.uid && g.Find(a.uid).post == 2 && post <= 2;
			c.Send(PacketWriter.GuildResult(a, RPC_Player_Enum.RPC_Player_CB_GuildEditPost, (byte)(ok ? 0 : 1)));
			if (!ok)
				return;
			foreach (AccountStore.Member m in g.members)
			{
				if (post > 0 && m.post == post)
					m.post = 0;
			}
			member.post = post;
			AddHistory(g, a.nickName + " made " + m_Store.FindByUid(target).nickName + " " + POST_NAMES[post] + ".");
			SyncGuild(g);
		}

		// The leader or the assistant sets the announcement or the description; 1 for other members.
		void OnGuildEditInfoMsg(Connection c, PacketBuff pb)
		{
			byte type = 0;
			string text = "";
			pb.Read(ref type);
			pb.Read(ref text);
			Account a = c.account;
			Guild g = GuildOf(a);
			bool ok = g != null && g.Find(a.uid).post > 0;
			c.Send(PacketWriter.GuildResult(a, RPC_Player_Enum.RPC_Player_CB_GuildEditInfoMsg, (byte)(ok ? 0 : 1)));
			if (!ok)
				return;
			if (type == PanelGuildModifyAnno.EDIT_ANNOUNCEMENT)
				g.announcement = text;
			else
				g.info = text;
			AddHistory(g, a.nickName + (type == PanelGuildModifyAnno.EDIT_ANNOUNCEMENT ? " changed the announcement." : " changed the description."));
			SyncGuild(g);
		}

		// A post on the board goes to every online member.
		void OnGuildSendChatMsg(Connection c, PacketBuff pb)
		{
			string msg = "";
			pb.Read(ref msg);
			Guild g = GuildOf(c.account);
			if (g == null)
				return;
			Record post = new Record { time = AccountStore.Now(), name = c.account.nickName, msg = msg };
			g.board.Add(post);
			foreach (Connection m in OnlineMembers(g))
				m.Send(PacketWriter.GuildSendChatMsg(m.account, 1, new List<Record> { post }));
		}

		// The history entries after the first lastNo (the ones the client shows).
		void OnGuildGetHistory(Connection c, PacketBuff pb)
		{
			uint lastNo = 0;
			pb.Read(ref lastNo);
			Guild g = GuildOf(c.account);
			List<Record> entries = g == null || lastNo >= g.history.Count ? new List<Record>() : g.history.GetRange((int)lastNo, g.history.Count - (int)lastNo);
			c.Send(PacketWriter.GuildHistory(c.account, lastNo, entries, m_Store.NewNetId));
		}
	}
}
