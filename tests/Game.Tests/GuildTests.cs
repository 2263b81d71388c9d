/*
 * Exercises the guild screens end to end by driving the in-process client against the shared
 * server fixture, with a second ExampleProcess standing in for an online member. Register and
 * LogIn restart the static Client, then wait for the main menu and for the guild screen's replies,
 * so each account switch leaves a settled screen. Found chains these steps: the leader creates,
 * each member logs in and applies, and the leader logs back in to accept each one. Client, Main
 * and UI are process-wide statics, so the helpers must run one after another, and Dispose stops
 * the client after every test.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Guilds: founding, applying, members' ranks, notices, chat and history. Each test uses fresh accounts
// (login, password and nickname alike): the leader is the in-process client, an online member a second
// client (the example as a process). Also: the list
// and intro close; a member who leaves demo's Dawn Riders (GuildShopWarTests' guilds) loses its shop's cool-downs.
public class GuildTests : IClassFixture<ServerProcess>, IDisposable
{
	/// <summary>
	/// One server process is shared by all tests of the class, which is why every test makes fresh
	/// accounts instead of reusing names.
	/// </summary>
	readonly ServerProcess m_Server;

	public GuildTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		// Client is static, so stopping it here keeps the next test from starting on this test's
		// session.
		Client.Stop();
	}

	/// <summary>
	/// These are getters, so each use reads the current Main.gUIManager; after a client restart
	/// they reach the new client's panels.
	/// </summary>
	static UIManager UI { get { return Main.gUIManager; } }
	static PanelGuild Guild { get { return UI.panelGuild; } }

	static string Rows(Component grid)
	{
		// The assertions compare its text with strings that join rows by "|", such as "leader 1
		// 0|member 1 0".
		return FriendsGuildTests.Rows(grid);
	}

	// Registers a new account, logs it in and opens the guild screen.
	internal string Register()
	{
		// Eight hex digits of a fresh GUID behind "g" give a nine-character name that is used as
		// both login and password below.
		string name = "g" + Guid.NewGuid().ToString("N").Substring(0, 8);
		// Starting with a null login and password means no automatic login, so RegisterAccount
		// picks the account.
		Client.Stop();
		Client.Start(m_Server, null, null);
		// RegisterAccount goes out over this socket, so it waits until the socket reports its AES
		// handshake done.
		Client.RunUntil(() => Main.gGlobal.gSocketTCP.aesReady);
		Main.gGlobal.m_LoginName = name;
		Main.gGlobal.m_Password = name;
		Main.RegisterAccount();
		// The registration's reply makes Main log the new account in.
		Client.RunUntil(() => UI.InitFinish && !Main.StartLogin);
		UI.SwapPanel(UI.panelGuildGO);
		WaitForGuildScreen();
		return name;
	}

	// The guild screen's replies (the ranking's comes last) are run by this client, not by the next one,
	// where they would throw before its main menu exists and hold up the packets behind them.
	internal static void WaitForGuildScreen()
	{
		// The ranking page's number label fills last, so a non-empty label means the earlier guild
		// replies are handled too.
		Client.RunUntil(() => Guild.pageRank.labelPageNum.text != "");
	}

	// Logs in again, until the main menu and the guild, if any, are there.
	void LogIn(string name, bool inGuild)
	{
		Client.Stop();
		Client.Start(m_Server, name, name);
		// The guild's presence must match inGuild, so a leader's or member's login also waits for
		// the guild sync, and an applicant's does not wait for one.
		Client.RunUntil(() => UI.InitFinish && (Main.gPlayer.gGuild != null) == inGuild);
		UI.SwapPanel(UI.panelGuildGO);
		WaitForGuildScreen();
	}

	internal static void OK()
	{
		// Tests press this after reading each pop-up, before they wait on Client.PopUp() again.
		Main.instance.SendMessage("OnPopUpBoxOK");
	}

	internal static void Create(string guild)
	{
		// Sends the request without waiting; callers wait on labelName or on a refusal pop-up.
		Guild.OpenCreate();
		UI.panelGuildCreate.inputGuildName.text = guild;
		UI.panelGuildCreate.CreateGuild();
	}

	// The guild list's row of the guild, after a search by its name.
	static OneGuildRanking Find(string guild)
	{
		Guild.OpenGuildList();
		UI.panelGuildList.inputGuildSearch.text = guild;
		UI.panelGuildList.Search();
		OneGuildRanking row = null;
		// The assignment inside the predicate keeps the matching row for the return; rows whose
		// guild is not set yet are skipped.
		Client.RunUntil(() => (row = UI.panelGuildList.grid.GetComponentsInChildren<OneGuildRanking>().FirstOrDefault(r => r.guild != null && r.guild.name == guild)) != null);
		return row;
	}

	// From the guild list through the intro to the application form; returns the reply's pop-up text.
	internal static string Apply(string guild, string msg)
	{
		// Tapping the row opens the guild intro, whose Apply leads to the application form.
		Find(guild).SendMessage("OnClick");
		UI.panelGuildIntro.Apply();
		UI.panelGuildJoinRequestSend.inputApplyMsg.text = msg;
		UI.panelGuildJoinRequestSend.SendApply();
		// Any pop-up counts as the reply: success and refusals alike are returned as text.
		Client.RunUntil(() => Client.PopUp() != null);
		string text = Client.PopUp();
		OK();
		return text;
	}

	// A tap on the grid's row that starts with the text.
	internal static void Tap(UIGrid grid, string text)
	{
		Transform row = null;
		// Matches by prefix on each child's UILabel, so callers append a space after a name to
		// stop it at the name's end.
		Client.RunUntil(() => (row = grid.transform.Cast<Transform>().FirstOrDefault(r => r.GetComponent<UILabel>().text.StartsWith(text))) != null);
		row.SendMessage("OnClick");
	}

	internal static void Answer(string applicant, bool accept)
	{
		// Applicant rows read "name level message", hence the name plus a space.
		Tap(Guild.applyGrid, applicant + " ");
		if (accept)
			UI.panelGuildJoinRequestPop.Accept();
		else
			UI.panelGuildJoinRequestPop.Refuse();
		// The reply's pop-up stays open; callers read it and then call OK.
		Client.RunUntil(() => Client.PopUp() != null);
	}

	// The member's second client, with its guild screen up.
	ExampleProcess Second(string member)
	{
		// The member's second process logs in with the name as password too, as Register set it.
		ExampleProcess second = new ExampleProcess(m_Server, member, member);
		second.Command("show panelGuildGO");
		return second;
	}

	// A leader's guild (its name: "G" and the leader's) that each member joined by applying and being
	// accepted; the leader stays logged in.
	string Found(string leader, params string[] members)
	{
		// The leader is still logged in from Register, so the guild is made under that account.
		Create("G" + leader);
		Client.RunUntil(() => Guild.labelName.text == "G" + leader);
		foreach (string member in members)
		{
			// Members have no guild yet, so the login waits only for the main menu.
			LogIn(member, false);
			Apply("G" + leader, "hello");
		}
		LogIn(leader, true);
		foreach (string member in members)
		{
			Answer(member, true);
			// Closes the acceptance pop-up that Answer left open, before the next applicant is
			// answered.
			OK();
		}
		return "G" + leader;
	}

	[Fact]
	public void CreatingAGuildFillsTheGuildScreenAndLoginBringsItBack()
	{
		string name = Register();
		// A freshly registered account starts with the no-guild text and the guild view hidden.
		Assert.Equal(Client.Text("MSG_GUILD_NO_GUILD"), Guild.labelNoGuild.text);
		Assert.False(Guild.guildGO.activeSelf);

		Create("G" + name);
		Client.RunUntil(() => Guild.labelName.text == "G" + name);
		Assert.False(UI.panelGuildCreateGO.activeSelf);
		Assert.False(Main.instance.panelWait.activeSelf);
		Assert.True(Guild.guildGO.activeSelf);
		Assert.False(Guild.noGuildGO.activeSelf);
		Assert.Equal("1", Guild.labelLevel.text);
		// The founder is the only member, so the count reads one of twenty.
		Assert.Equal("1/20", Guild.labelMemberNum.text);
		Assert.Equal(name, Guild.labelLeader.text);
		Assert.Equal(name + " 1 0", Rows(Guild.memberGrid));
		Assert.Equal(2, Main.gPlayer.guildPost);
		// The account's guild name arrives apart from the guild screen's update, so it is awaited
		// separately.
		Client.RunUntil(() => Main.gPlayer.gAccount.guildName == "G" + name);

		// A new login must restore the guild from the server, not from the previous client's
		// state.
		LogIn(name, true);
		Assert.Equal("G" + name, Guild.labelName.text);
		Assert.Equal(name, Guild.labelLeader.text);
		Assert.Equal(name + " 1 0", Rows(Guild.memberGrid));
	}

	[Fact]
	public void CreateRefusalsShowTheirPopUps()
	{
		string name = Register();
		// An empty name and "Iron Wolves", a guild that already exists, are refused with different
		// messages and leave the create panel open.
		Create("");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_ACTION_ERROR_6"));
		OK();
		Create("Iron Wolves");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_ACTION_ERROR_5"));
		OK();
		Assert.True(UI.panelGuildCreateGO.activeSelf);

		Create("G" + name);
		Client.RunUntil(() => Guild.labelName.text == "G" + name);
		// A second creation while already in a guild is refused, and the shown guild keeps its
		// name.
		Create("H" + name);
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_ACTION_ERROR_4"));
		Assert.Equal("G" + name, Guild.labelName.text);
	}

	[Fact]
	public void TheGuildListLeadsThroughTheIntroToTheApplication()
	{
		string leader = Register();
		Create("G" + leader);
		Client.RunUntil(() => Guild.labelName.text == "G" + leader);
		// The leader's guild exists; the next account is the one that browses and applies.
		string member = Register();

		// Each search reply is a set of new guild objects.
		RTPGuild first = Find("G" + leader).guild, again = null;
		UI.panelGuildList.Search();
		// Waits until the first row holds a different object from the first search's.
		Client.RunUntil(() => (again = UI.panelGuildList.grid.GetComponentInChildren<OneGuildRanking>().guild) != first);
		Assert.NotEqual(first.m_netId.objId, again.m_netId.objId);
		Assert.Same(again, Dradenia.Network.LocalRPCManager.GetInstance().FindNetObject(again.m_netId));
		// The row's GameObject is named after the guild's UID, as "guild" plus that number.
		Assert.Equal("guild" + again.UID, UI.panelGuildList.grid.transform.GetChild(0).name);

		Find("G" + leader).SendMessage("OnClick");
		Assert.Equal("G" + leader, UI.panelGuildIntro.labelName.text);
		Assert.Equal("1/20", UI.panelGuildIntro.labelMemberNum.text);
		UI.panelGuildIntro.Apply();
		Assert.False(UI.panelGuildIntroGO.activeSelf);
		Assert.Equal("G" + leader, UI.panelGuildJoinRequestSend.labelName.text);
		UI.panelGuildJoinRequestSend.inputApplyMsg.text = "let me in";
		UI.panelGuildJoinRequestSend.SendApply();
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_APPLY_SUCCESS"));
		Assert.False(UI.panelGuildJoinRequestSendGO.activeSelf);
		OK();

		// Refused: a second application, and one to a full guild.
		Assert.Equal(Client.Text("MSG_GUILD_ACTION_ERROR_1"), Apply("G" + leader, "again"));
		// A full guild gets the same refusal as a repeated application.
		Assert.Equal(Client.Text("MSG_GUILD_ACTION_ERROR_1"), Apply("Iron Wolves", "room?"));

		LogIn(leader, true);
		// The leader's application grid shows the applicant, a 1, and the message.
		Client.RunUntil(() => Rows(Guild.applyGrid) == member + " 1 let me in");
	}

	[Fact]
	public void TheListAndTheIntroCloseAndTheRankingPagesWithoutThem()
	{
		string leader = Register();
		Create("G" + leader);
		Client.RunUntil(() => Guild.labelName.text == "G" + leader);
		// Switches to an account outside the guild so the list and intro behave as for an
		// outsider.
		Register();
		Find("G" + leader).SendMessage("OnClick");
		UI.panelGuildIntroGO.SendMessage("HidePanel");
		UI.panelGuildListGO.SendMessage("HidePanel");
		Assert.False(UI.panelGuildIntroGO.activeSelf);
		Assert.False(UI.panelGuildListGO.activeSelf);

		// The search filled the ranking page too; its own page comes back without filling the list.
		Guild.pageRank.btnNext.SendMessage("OnClick");
		// The next ranking page fills ten rows while the search's list keeps its single row.
		Client.RunUntil(() => Guild.pageRank.grid.transform.childCount == 10);
		Assert.Equal(1, UI.panelGuildList.grid.transform.childCount);
	}

	[Fact]
	public void AMemberWhoLeavesAndFoundsAGuildSeesNoCoolDownOfTheOldShop()
	{
		// GuildShopWarTests sets up the Dawn Riders guild and its raid; its helpers run on this
		// same client.
		GuildShopWarTests wars = new GuildShopWarTests(m_Server);
		wars.Guilds();
		GuildShopWarTests.Raid();
		// After the tap, the row carries more than name and price, the cool-down that the later
		// check expects to be gone.
		Tap(Guild.storeGrid, "Iron Sword 300");
		Client.RunUntil(() => Rows(Guild.storeGrid).StartsWith("Iron Sword 300 "));
		string member = Register();
		Apply("Dawn Riders", "hello");
		// demo answers the application, as the one who can accept into Dawn Riders.
		wars.LogIn("demo", "demo123");
		Answer(member, true);
		OK();
		LogIn(member, true);
		// The new member sees the same longer row of the guild's shop.
		Client.RunUntil(() => Rows(Guild.storeGrid).StartsWith("Iron Sword 300 "));

		Guild.LeaveGuild();
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_LEFT"));
		OK();
		Create("G" + member);
		Client.RunUntil(() => Guild.labelName.text == "G" + member);
		// In the member's own new guild, the rows are only names and prices.
		Assert.Equal("Iron Sword 300|Truce Flag 800", Rows(Guild.storeGrid));
	}

	[Fact]
	public void TheLeadersAnswersReachTheApplicants()
	{
		string turnedAway = Register();
		string member = Register();
		string leader = Register();
		string guild = Found(leader);
		LogIn(member, false);
		Apply(guild, "hello");
		LogIn(turnedAway, false);
		Apply(guild, "me too");
		LogIn(leader, true);
		// Applications are listed in the order they were sent.
		Client.RunUntil(() => Rows(Guild.applyGrid) == member + " 1 hello|" + turnedAway + " 1 me too");
		using (ExampleProcess second = Second(member))
		{
			Answer(turnedAway, false);
			Assert.Equal(Client.Text("MSG_GUILD_PAGE_APPLICANT_REJECT_APPLICANT"), Client.PopUp());
			Assert.False(UI.panelGuildJoinRequestPopGO.activeSelf);
			// Refusing removes only that applicant's row.
			Assert.Equal(member + " 1 hello", Rows(Guild.applyGrid));
			OK();

			Answer(member, true);
			Assert.Equal(Client.Text("MSG_GUILD_PAGE_APPLICANT_ACCEPT_APPLICANT"), Client.PopUp());
			Assert.Equal("", Rows(Guild.applyGrid));
			Client.RunUntil(() => Rows(Guild.memberGrid) == leader + " 1 0|" + member + " 1 0");
			// Accepting adds the member, so the count goes from one to two of twenty.
			Assert.Equal("2/20", Guild.labelMemberNum.text);
			// Waits until the second client's screen text shows the member grid, a sign it
			// received the guild.
			second.RunUntil("memberGrid/");
			Assert.Contains("labelName: " + guild, second.Screen);
			Assert.Contains(": " + leader + " 1 0", second.Screen);
			Assert.Contains(": " + member + " 1 0", second.Screen);
		}
	}

	[Fact]
	public void PromotionKickAndLeaveReachTheMembers()
	{
		string leaving = Register();
		string member = Register();
		string leader = Register();
		// The guild holds three people: leader, member and leaving.
		Found(leader, member, leaving);
		using (ExampleProcess second = Second(member))
		{
			// A member's login brings the guild.
			second.RunUntil("memberGrid/");

			Tap(Guild.memberGrid, member + " ");
			Guild.PromoteMember();
			// The promoted member shows as assistant on both clients.
			Client.RunUntil(() => Guild.labelAssistant.text == member);
			second.RunUntil("labelAssistant: " + member);

			// The leader cannot leave.
			Guild.LeaveGuild();
			Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_ACTION_ERROR_1"));
			OK();

			LogIn(leaving, true);
			Guild.LeaveGuild();
			Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GUILD_LEFT"));
			Assert.True(Guild.noGuildGO.activeSelf);
			Assert.Null(Main.gPlayer.gGuild);
			Assert.Equal("", Rows(Guild.memberGrid));
			// Three members less the one who left gives 2/20 on the remaining member's screen.
			second.RunUntil("labelMemberNum: 2/20");
			Assert.DoesNotContain(": " + leaving + " 1 0", second.Screen);

			LogIn(leader, true);
			Tap(Guild.memberGrid, member + " ");
			Guild.KickMember();
			Client.RunUntil(() => Rows(Guild.memberGrid) == leader + " 1 0");
			// Kicking the assistant also clears the assistant label.
			Assert.True(string.IsNullOrEmpty(Guild.labelAssistant.text));
			second.RunUntil(Client.Text("MSG_GUILD_LEFT"));
			Assert.Contains("labelNoGuild: " + Client.Text("MSG_GUILD_NO_GUILD"), second.Screen);
			// The kicked member's client falls back to the no-guild view, with no member grid
			// left.
			Assert.DoesNotContain("memberGrid/", second.Screen);
		}
	}

	[Fact]
	public void NoticesReachTheMembers()
	{
		string member = Register();
		string leader = Register();
		Found(leader, member);
		using (ExampleProcess second = Second(member))
		{
			Guild.OpenModifyAnno();
			UI.panelGuildModifyAnno.inputAnnouncement.text = "Ride at dawn";
			UI.panelGuildModifyAnno.Modify();
			Client.RunUntil(() => Guild.labelAnnouncement.text == "Ride at dawn");
			Assert.False(UI.panelGuildModifyAnnoGO.activeSelf);
			second.RunUntil("labelAnnouncement: Ride at dawn");

			Guild.OpenModifyDesc();
			UI.panelGuildModifyDesc.inputInfo.text = "Riders of the east";
			UI.panelGuildModifyDesc.Modify();
			Client.RunUntil(() => Guild.labelInfo.text == "Riders of the east");
			Assert.False(UI.panelGuildModifyDescGO.activeSelf);
			second.RunUntil("labelInfo: Riders of the east");

			// A plain member may not.
			second.Command("send panelGuildGO OpenModifyAnno");
			second.Command("input inputAnnouncement Mine now");
			second.Command("send panelGuildModifyAnnoGO Modify");
			second.RunUntil(Client.Text("MSG_GUILD_ACTION_ERROR_1"));
			// The refused edit leaves the leader's notice as it was.
			Assert.Equal("Ride at dawn", Guild.labelAnnouncement.text);
		}
	}

	[Fact]
	public void ChatReachesEveryOnlineMember()
	{
		string member = Register();
		string leader = Register();
		Found(leader, member);
		using (ExampleProcess second = Second(member))
		{
			Guild.inputGuildChat.text = "hello all";
			Guild.SendChat();
			// Sending clears the input at once, before any reply.
			Assert.Equal("", Guild.inputGuildChat.text);
			Client.RunUntil(() => Rows(Guild.bbsGrid) == leader + ": hello all");
			second.RunUntil("bbsGrid/0: " + leader + ": hello all");

			second.Command("input inputGuildChat hi back");
			second.Command("send panelGuildGO SendChat");
			// The member's reply is appended after the leader's line, in the order sent.
			Client.RunUntil(() => Rows(Guild.bbsGrid) == leader + ": hello all|" + member + ": hi back");
		}
	}

	[Fact]
	public void TheHistoryListsWhatHappened()
	{
		string member = Register();
		string leader = Register();
		Found(leader, member);
		Guild.GetHistory();
		// The founding, the application and the acceptance are listed in that order.
		string events = leader + " founded the guild.|" + member + " applied to join.|" + leader + " accepted " + member + ".";
		Client.RunUntil(() => Rows(Guild.historyGrid) == events);

		// The next request brings only what happened since.
		Tap(Guild.memberGrid, member + " ");
		Guild.PromoteMember();
		Client.RunUntil(() => Guild.labelAssistant.text == member);
		Guild.GetHistory();
		// The promotion is appended to the three earlier events.
		Client.RunUntil(() => Rows(Guild.historyGrid) == events + "|" + leader + " made " + member + " assistant.");
	}
}
