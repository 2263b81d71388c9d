/*
 * Tests the friend panel's player search, the guild ranking pages and the guild timers against the
 * shared test server. Each test logs a client in, opens a panel through the UI manager and waits
 * for the server's replies to fill its grids. Rows flattens a grid into one string, so a whole
 * page is checked with one comparison. Dispose stops the client after every test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The friend panel and player search, guild ranking, and the guild timers.
public class FriendsGuildTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public FriendsGuildTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	// Each row of the grid as its labels' texts joined by spaces; rows joined by '|'.
	public static string Rows(Component grid)
	{
		// Inactive labels are included, so hidden fields still count; one row with "Bren" and "4"
		// reads "Bren 4".
		List<string> rows = new List<string>();
		foreach (Transform row in grid.transform)
			rows.Add(string.Join(" ", Array.ConvertAll(row.GetComponentsInChildren<UILabel>(true), l => l.text)));
		return string.Join("|", rows);
	}

	[Fact]
	public void SearchByNameAndByLevelListTheServerAccounts()
	{
		// Logs in and returns the UI manager; the comments below take this player to be Ayla at
		// level 5.
		UIManager ui = Client.LogIn(m_Server);
		PanelFriendMenu friends = ui.panelFriendList;
		ui.SwapPanel(ui.panelFriendListGO);
		Engine.Frame();

		friends.inputSeacrhName.text = "bre";
		// The search list shows and the friend list hides at once, before any reply; "bre" matches
		// Bren.
		friends.searchPlayerByInputName();
		Assert.True(friends.objectSearchList.activeInHierarchy);
		Assert.False(friends.objectFriendList.activeSelf);
		// The wait panel is hidden again once the reply has filled the grid.
		Client.RunUntil(() => Rows(friends.searchGrid) == "Bren 4");
		Assert.False(Main.instance.panelWait.activeSelf);

		// Going back swaps the two lists again.
		friends.backToFriendList();
		Assert.True(friends.objectFriendList.activeInHierarchy);
		Assert.False(friends.objectSearchList.activeSelf);

		// Bren (4) is within 3 levels of Ayla (5).
		friends.searchPlayerWithLevelRange();
		// The grid is emptied as soon as the level search is sent, before its reply.
		Assert.Equal("", Rows(friends.searchGrid));
		Client.RunUntil(() => Rows(friends.searchGrid) == "Bren 4");

		friends.inputSeacrhName.text = "nobody";
		friends.searchPlayerByInputName();
		// A name with no match gives this pop-up and an empty grid.
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_SEARCH_PLAYER_REPLY"));
		Assert.Equal("", Rows(friends.searchGrid));
	}

	[Fact]
	public void AnEmptySearchNameShowsThePopUpAndSendsNothing()
	{
		UIManager ui = Client.LogIn(m_Server);
		PanelFriendMenu friends = ui.panelFriendList;
		ui.SwapPanel(ui.panelFriendListGO);
		Engine.Frame();

		friends.inputSeacrhName.text = "";
		// An empty name is refused locally: a pop-up, no wait panel, and the friend list stays
		// shown.
		friends.searchPlayerByInputName();
		Assert.Equal(Client.Text("MSG_FRIEND_INFO_EMPTY_NAME"), Client.PopUp());
		Assert.False(Main.instance.panelWait.activeSelf);
		Assert.True(friends.objectFriendList.activeSelf);
		// Twenty frames with the grid still empty show that no request went out.
		Engine.Run(20);
		Assert.Equal("", Rows(friends.searchGrid));
	}

	[Fact]
	public void GuildRankingPagesThroughTheServerGuilds()
	{
		UIManager ui = Client.LogIn(m_Server);
		PageGuildRank rank = ui.panelGuild.pageRank;
		ui.SwapPanel(ui.panelGuildGO);
		// Twelve guilds at ten a page make two pages; the second holds ranks 11 and 12.
		Client.RunUntil(() => rank.labelPageNum.text == "1/2");
		Assert.Equal(10, rank.grid.transform.childCount);
		Assert.StartsWith("1 Iron Wolves 12 20/20|2 Jade Lotus", Rows(rank.grid));
		Assert.False(rank.btnPrev.isEnabled);
		Assert.True(rank.btnNext.isEnabled);

		// Next is only enabled on the first page, and Prev only on the second.
		rank.btnNext.SendMessage("OnClick");
		Client.RunUntil(() => rank.labelPageNum.text == "2/2");
		Assert.Equal("11 Hidden Dragon 2 10/20|12 Willow Gate 1 9/20", Rows(rank.grid));
		Assert.True(rank.btnPrev.isEnabled);
		Assert.False(rank.btnNext.isEnabled);

		rank.btnPrev.SendMessage("OnClick");
		Client.RunUntil(() => rank.labelPageNum.text == "1/2");

		// Prev on the first page asks for rank 1 again, not a rank wrapped past the end.
		rank.labelPageNum.text = "";
		// Calls the handler directly because Prev is disabled on the first page.
		rank.buttonPrevPage.onButtonClick();
		Client.RunUntil(() => rank.labelPageNum.text != "");
		Assert.Equal("1/2", rank.labelPageNum.text);

		// The guild list pop-up gets the same reply: a name search there.
		ui.panelGuildListGO.SetActive(true);
		// Activated first so the guild list pop-up takes the search reply; only the two Dragon
		// guilds match.
		Main.gPlayer.GuildSearch(1, "Dragon");
		Client.RunUntil(() => ui.panelGuildList.labelPageNum.text == "1/1");
		Assert.Equal("9 Azure Dragon 4 12/20|11 Hidden Dragon 2 10/20", Rows(ui.panelGuildList.grid));
	}

	[Fact]
	public void GuildTimersCountDownToZeroInPlayerUpdate()
	{
		Client.LogIn(m_Server);
		// The guild is set locally with known timers so that the player update can be watched
		// counting them down.
		RTPGuild guild = Main.gPlayer.gGuild = new RTPGuild { effectEndDeltaTime = 100, warDeltaTime = 50, nextBPRecover = 1 };
		Client.RunUntil(() => guild.effectEndDeltaTime < 100);
		// Both timers fall by the same amount, so one update lowers each equally.
		Assert.Equal(100 - guild.effectEndDeltaTime, 50 - guild.warDeltaTime);
		// The recover timer starting at 1 ends at 0 and does not wrap around.
		Assert.Equal(0u, guild.nextBPRecover);
	}
}
