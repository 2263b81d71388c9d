/*
 * Tests friend requests, friend details and deleting, and mail attachments and sending, with two
 * players at once. This client plays Ayla while an ExampleProcess plays Bren, driven by text
 * commands (show, click, send, input, frames) that return its screen as object paths and label
 * texts. Waiting on Bren's screen proves that a change reached the other player without a new
 * login. Tests that break the seeded friendship restore it before they end, since later tests
 * expect it. Dispose stops this client, and each test's using declaration ends Bren's process.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Friend requests, accepting one, a friend's detail and deleting; taking a mail's attachment
// and sending a mail; no mail to oneself, a taken mail's update, no second request mail, a friend's
// level and renown. Bren is a second client (the example as a process) where he must see it at once.
// Demo and Bren are friends in the seed, and each test leaves them so.
public class FriendsMailTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public FriendsMailTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	// Bren opens the friend request mail he was sent and accepts it.
	static void AcceptRequest(ExampleProcess bren)
	{
		bren.Command("show panelMailListGO");
		// RunUntil returns the screen once the title shows; the lookahead picks the mail row
		// object, "mail" and digits, whose title is the friend request.
		string row = Regex.Match(bren.RunUntil("labelTitle: Friend request"), @"mail\d+(?=/labelTitle: Friend request)").Value;
		// Clicking the row opens the mail; its content must name Ayla.
		Assert.Contains("labelContent: Ayla wants to be your friend.", bren.Command("click " + row));
		// Sends the accept to the open mail panel and waits for the confirmation text.
		bren.Command("send panelMailContentGO AcceptFriendRequest");
		bren.RunUntil("Friend request accepted.");
	}

	[Fact]
	public void ASearchRowTapAsksAndTheOtherAcceptsFromHisMail()
	{
		using ExampleProcess bren = new ExampleProcess(m_Server, "bren", "bren123");
		UIManager ui = Client.LogIn(m_Server);
		// Bren, player 2, is unfriended first so the request can be tested from scratch.
		Main.gPlayer.DeleteFriend(2);
		Client.RunUntil(() => !Main.gPlayer.sFriendMap.ContainsKey(2));
		// Nothing to accept, no player of that name.
		Main.gPlayer.AcceptFriendRequest(2);
		// With no request pending, accepting fails with this message.
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_ACCEPT_FRIEND_FAILURE_1"));
		// A request to an unknown name fails with its own message.
		Main.gPlayer.SendFriendRequest(0, "Nobody");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_REQUEST_FRIEND_FAILURE_1"));

		PanelFriendMenu friends = ui.panelFriendList;
		ui.SwapPanel(ui.panelFriendListGO);
		Engine.Frame();
		friends.inputSeacrhName.text = "bre";
		friends.searchPlayerByInputName();
		// Search rows are named "player" plus the player id.
		Client.RunUntil(() => GameObject.Find("player2") != null);
		// Tapping a search row sends a friend request.
		GameObject.Find("player2").SendMessage("OnClick");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_REQUEST_FRIEND_SUCCESS"));

		AcceptRequest(bren);
		// Once accepted, Bren lists Ayla as a friend and the request mail is gone.
		Assert.Contains("friend1/labelName: Ayla", bren.Command("show panelFriendListGO"));
		Assert.DoesNotContain("labelTitle: Friend request", bren.Command("show panelMailListGO"));
		Client.RunUntil(() => Main.gPlayer.sFriendMap.ContainsKey(2));
		// Tapping the row again now that they are friends gives the second failure.
		GameObject.Find("player2").SendMessage("OnClick");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_REQUEST_FRIEND_FAILURE_2"));
		friends.backToFriendList();
		// Ayla's own list shows Bren as friend2.
		Assert.Equal("Bren", GameObject.Find("friend2").GetComponent<OneFriendInfo>().labelName.text);
	}

	[Fact]
	public void AFriendsDetailDeletesHimFromBothLists()
	{
		using ExampleProcess bren = new ExampleProcess(m_Server, "bren", "bren123");
		UIManager ui = Client.LogIn(m_Server);
		// Checks the seeded friendship before the test changes it.
		Assert.Contains("friend1/labelName: Ayla", bren.Command("show panelFriendListGO"));
		ui.SwapPanel(ui.panelFriendListGO);
		Engine.Frame();
		GameObject.Find("friend2").SendMessage("OnClick");
		PanelFriendDetail detail = ui.panelFriendDetail;
		Assert.True(ui.panelFriendDetailGO.activeSelf);
		// The detail panel shows Bren's name, level and renown.
		Assert.Equal("Bren 4 90", detail.labelName.text + " " + detail.labelLevel.text + " " + detail.labelRenown.text);

		// Deleting from the detail removes Bren's row from Ayla's list at once.
		ui.panelFriendDetailGO.SendMessage("DeleteFriend");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_DELETE_FRIEND_SUCCESS"));
		Assert.Null(GameObject.Find("friend2"));
		// Polls Bren at most 40 times, 10 frames each, until his friend row disappears; the loop
		// condition does all the work.
		for (int i = 0; i < 40 && bren.Command("frames 10").Contains("friend1/"); ++i)
		{
		}
		// Checks the last screen the loop read, so it fails if the row was still there after 400
		// frames.
		Assert.DoesNotContain("friend1/", bren.Screen);

		// No longer a friend: refused.
		Main.gPlayer.DeleteFriend(2);
		// Deleting someone who is no longer a friend is refused.
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_DELETE_FRIEND_FAILURE"));

		// Restores the friendship: a new request, accepted by Bren.
		Main.gPlayer.SendFriendRequest(2, "Bren");
		AcceptRequest(bren);
		Client.RunUntil(() => Main.gPlayer.sFriendMap.ContainsKey(2));
	}

	[Fact]
	public void AMailsAttachmentIsCreditedOnce()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMailListGO);
		// Records the item stack and money before taking the attachment.
		uint held = Main.gPlayer.sStackItemMap[2300600].stack, money = Main.gPlayer.gAccount.money;
		GameObject.Find("mail402").SendMessage("OnClick");
		PanelMailContent mail = ui.panelMailContent;
		// Mail 402 carries an item, a card, coins and gems.
		Assert.Equal("Truce Flag x1, Lysa, Coins x500, Gems x5", mail.labelAttachment.text);
		Assert.True(mail.buttonTake.activeSelf);
		// Take is shown and accept is hidden, since this is not a friend request.
		Assert.False(mail.buttonAccept.activeSelf);
		// Opening the mail marks it read.
		Assert.True(Main.gPlayer.sMailList[402].mailRead);

		ui.panelMailContentGO.SendMessage("TakeAttachment");
		// Items, coins and gems go to one pop-up and the card to another.
		Client.RunUntil(() => ui.panelPopupGetItemAnimGO != null);
		Assert.Equal("Truce Flag x1\nCoins x500\nGems x5", ui.panelPopupGetItemAnim.labelItems.text);
		Assert.Equal("Lysa", ui.panelPopupCardGetAnim.labelCards.text);
		// The item stack rises by 1 and money by 500.
		Assert.Equal(held + 1, Main.gPlayer.sStackItemMap[2300600].stack);
		Assert.Equal(money + 500, Main.gPlayer.gAccount.money);

		// The mail's update came before the reply: opened again, it has no take button.
		GameObject.Find("mail402").SendMessage("OnClick");
		// Reopened after taking, the mail no longer shows the take button.
		Assert.False(mail.buttonTake.activeSelf);

		// A second take is refused and leaves the stack unchanged.
		ui.panelMailContentGO.SendMessage("TakeAttachment");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_GET_ATTACHMENT_FAILURE"));
		Assert.Equal(held + 1, Main.gPlayer.sStackItemMap[2300600].stack);
	}

	[Fact]
	public void ANewMailReachesItsReceiverAtOnce()
	{
		using ExampleProcess bren = new ExampleProcess(m_Server, "bren", "bren123");
		// Bren opens his mail list first, so the new mail must show up there while it is open.
		bren.Command("show panelMailListGO");
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMailListGO);
		// NewMail opens the compose panel.
		ui.panelMailListGO.SendMessage("NewMail");
		Assert.True(ui.panelNewMailGO.activeSelf);
		PanelNewMail mail = ui.panelNewMail;
		// An unknown receiver fails and the compose panel stays open.
		mail.inputReceiver.text = "Nobody";
		mail.inputTitle.text = "Hello";
		mail.inputContent.text = "See you at the river.";
		ui.panelNewMailGO.SendMessage("SendMail");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_SEND_MAIL_FAILURE"));
		Assert.True(ui.panelNewMailGO.activeSelf);
		// Nor to oneself (before the reply the mail would have come back).
		Main.instance.popUpBox.SetActive(false);
		// The expected failure text is the same as the one just shown, which is why the pop-up is
		// hidden before this send.
		mail.inputReceiver.text = "Ayla";
		ui.panelNewMailGO.SendMessage("SendMail");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_SEND_MAIL_FAILURE"));
		// No mail titled Hello came back to Ayla.
		Assert.DoesNotContain(Main.gPlayer.sMailList.Values, m => m.title == "Hello");

		mail.inputReceiver.text = "Bren";
		ui.panelNewMailGO.SendMessage("SendMail");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_SEND_MAIL_SUCCESS"));
		// Success closes the compose panel, and the mail appears in Bren's open list.
		Assert.False(ui.panelNewMailGO.activeSelf);
		bren.RunUntil("labelTitle: Hello");
	}

	[Fact]
	public void ASecondFriendRequestMakesNoSecondMail()
	{
		using ExampleProcess bren = new ExampleProcess(m_Server, "bren", "bren123");
		// Unfriending first lets Bren send requests.
		Client.LogIn(m_Server);
		Main.gPlayer.DeleteFriend(2);
		Client.RunUntil(() => !Main.gPlayer.sFriendMap.ContainsKey(2));
		// Bren searches for "Ayl" and waits for Ayla's row.
		bren.Command("show panelFriendListGO");
		bren.Command("input inputSeacrhName Ayl");
		bren.Command("send panelFriendListGO searchPlayerByInputName");
		bren.RunUntil("player1/labelName: Ayla");
		// Bren sends the request twice, dismissing the sent pop-up each time.
		for (int i = 0; i < 2; ++i)
		{
			bren.Command("click player1");
			bren.RunUntil("Friend request sent.");
			bren.Command("send Main OnPopUpBoxOK");
		}
		// The reply to a request of Ayla's own comes after each mail the server sent her before it.
		Main.gPlayer.SendFriendRequest(0, "Nobody");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_REQUEST_FRIEND_FAILURE_1"));
		// Only one request mail from Bren (sender 2) reached Ayla.
		Assert.Single(Main.gPlayer.sMailList.Values, m => m.mailType == (ushort)MailType.FRIEND_REQUEST && m.senderId == 2);

		// Accepting it restores the friendship for later tests.
		Main.gPlayer.AcceptFriendRequest(2);
		Client.RunUntil(() => Main.gPlayer.sFriendMap.ContainsKey(2));
	}

	[Fact]
	public void AFriendsRenownAndLevelReachTheOnlineFriend()
	{
		using ExampleProcess bren = new ExampleProcess(m_Server, "bren", "bren123");
		// Bren sees Ayla at level 5 before anything changes.
		Assert.Contains("friend1/labelLevel: 5", bren.Command("show panelFriendListGO"));
		UIManager ui = Client.LogIn(m_Server);
		uint renown = Main.gPlayer.gAccount.renown;
		// A PK fight against player 2 changes Ayla's renown.
		ui.SwapPanel(ui.panelPKListGO);
		Client.RunUntil(() => GameObject.Find("pk2") != null);
		GameObject.Find("pk2").SendMessage("OnClick");
		Client.RunUntil(() => ui.panelPKpredictGO.activeSelf);
		ui.panelPKpredictGO.SendMessage("Fight");
		Client.RunUntil(() => Main.gPlayer.gAccount.renown != renown);
		// Exp 400/500: the second mission's second time levels up (after the renown, so Bren has both).
		foreach (uint quest in new uint[] { 5001, 5002, 5001, 5002 })
			Main.gPlayer.DoQuest(quest);
		// Bren's list shows the new level without a new login.
		bren.RunUntil("friend1/labelLevel: 6");
		// Opening the friend shows the renown Ayla has now.
		Assert.Contains("labelRenown: " + Main.gPlayer.gAccount.renown, bren.Command("click friend1"));
	}
}
