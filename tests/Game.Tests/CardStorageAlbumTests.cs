/*
 * Drives the card storage and album screens through the test client: each test logs in, swaps to a
 * panel, taps rows by object name with SendMessage, and then waits in Client.RunUntil until the
 * server's reply shows on screen. Selling, locking, composing and reward claims are checked by the
 * labels they leave and by the player's maps and counters. Dispose calls Client.Stop after each
 * test, which closes the connection so no late packet reaches the next test.
 */
using System;
using UnityEngine;
using Xunit;

// The card storage (the card list from the tab bar): selling and locking cards, then the album: the
// collection and the card-list rewards. bren sells 603 and 604 and locks 601 and 111 (unlocked again); demo
// composes Twin Blade and claims sets 1 and 2 of the seed.
public class CardStorageAlbumTests : IClassFixture<ServerProcess>, IDisposable
{
	/// <summary>
	/// One server fixture, which xUnit shares across this class's tests.
	/// </summary>
	readonly ServerProcess m_Server;

	public CardStorageAlbumTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static UIManager UI { get { return Main.gUIManager; } }

	/// <summary>
	/// Waits for a non-empty partner map so the card rows exist before the storage panel opens; the
	/// two frames let it build them.
	/// </summary>
	static void OpenStorageAsBren(ServerProcess server)
	{
		Client.Start(server, "bren", "bren123");
		Client.RunUntil(() => UI.InitFinish && Main.gPlayer.sPartnerMap.Count > 0);
		UI.SwapPanel(UI.panelCardGO);
		Engine.Run(2);
	}

	/// <summary>
	/// Runs two frames after the click so that the tap's effects can be seen.
	/// </summary>
	static void Tap(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
		Engine.Run(2);
	}

	/// <summary>
	/// Sell mode must be entered before the taps so they select cards instead of opening their
	/// info; the pop-up is awaited and then dismissed, or it would stay over later steps.
	/// </summary>
	static void SellAndWait(string popUp, params string[] cards)
	{
		UI.panelCard.Sell();
		foreach (string card in cards)
			Tap(card);
		UI.panelCard.Confirm();
		Client.RunUntil(() => Client.PopUp() == popUp);
		Main.instance.SendMessage("OnPopUpBoxOK");
	}

	/// <summary>
	/// Joins the name and state labels with "|"; an empty state leaves a trailing "|", as in "Set 2
	/// - cards collected: 2|".
	/// </summary>
	static string Row(uint group)
	{
		OneCardListReward row = GameObject.Find("cardListReward" + group).GetComponent<OneCardListReward>();
		return row.labelName.text + "|" + row.labelState.text;
	}

	[Fact]
	public void SellingTwoCardsPaysTheTablesPricesButNotForATeamCard()
	{
		OpenStorageAsBren(m_Server);
		Assert.Equal("Your cards", UI.panelCard.labelHeader.text);
		uint money = Main.gPlayer.gAccount.money;
		SellAndWait("Cards sold for 500 coins.", "card603", "card604");   // Mira 200 and Tovin 300
		Assert.Equal(new uint[] { 603, 604 }, Main.gPlayer.sellPartnerCardLists);
		// The 500 coins are the two table prices, 200 plus 300.
		Assert.Equal(money + 500, Main.gPlayer.gAccount.money);
		Assert.Null(GameObject.Find("card603"));
		Assert.False(Main.gPlayer.sPartnerMap.ContainsKey(604));

		// Card 111 is a team card, so the server sells nothing and the card stays in the map.
		SellAndWait("No cards match to sell.", "card111");
		Assert.True(Main.gPlayer.sPartnerMap.ContainsKey(111));
	}

	[Fact]
	public void ALockShowsInTheCardsInfoAndKeepsTheCardFromBeingSold()
	{
		OpenStorageAsBren(m_Server);
		Tap("card601");
		Assert.Equal("Arden", UI.panelPartnerDetail.card.labelName.text);
		GameObject.Find("partnerDetailCard").SendMessage("Lock");
		Client.RunUntil(() => UI.panelPartnerDetail.card.labelLock.text == "Locked");
		// A tap on the info panel closes it.
		UI.panelPartnerDetailGO.SendMessage("OnClick");
		Assert.False(UI.panelPartnerDetailGO.activeSelf);

		SellAndWait("No cards match to sell.", "card601");
		Assert.True(Main.gPlayer.sPartnerMap.ContainsKey(601));

		// The storage opened again shows the info on a tap; a second lock tap unlocks.
		UI.SwapPanel(UI.panelMainPartnerGO);
		// Leaving the storage and opening it again rebuilds its rows, so the lock state is read
		// afresh.
		UI.SwapPanel(UI.panelCardGO);
		Engine.Run(2);
		Tap("card601");
		GameObject.Find("partnerDetailCard").SendMessage("Lock");
		Client.RunUntil(() => Main.gPlayer.sPartnerMap[601].safeLock == 0);
	}

	[Fact]
	public void SellListsTheEnhanceScreensCardAndALockedTeamCardStaysInUse()
	{
		OpenStorageAsBren(m_Server);
		UI.SwapPanel(UI.panelIntensityGO);
		Engine.Run(2);
		Tap("buttonSelectPartner");
		Tap("card602");
		UI.SwapPanel(UI.panelCardGO);
		UI.panelCard.Sell();
		Engine.Run(2);
		// Card 602, chosen on the enhance screen, is still offered for sale.
		Assert.NotNull(GameObject.Find("card602"));

		// The lock's partner sync keeps Lysa's team status: "In use - Only" still lists her.
		UI.SwapPanel(UI.panelMainPartnerGO);
		UI.SwapPanel(UI.panelCardGO);
		Engine.Run(2);
		Tap("card111");
		GameObject.Find("partnerDetailCard").SendMessage("Lock");
		Client.RunUntil(() => Main.gPlayer.sPartnerMap[111].safeLock == 1);
		UI.panelPartnerDetailGO.SendMessage("OnClick");
		UI.panelCard.ShowSortPanel();
		Tap("IN_USE_CARD/checkBoxTwo");
		Assert.NotNull(GameObject.Find("card111"));
		Assert.Null(GameObject.Find("card602"));
		Tap("card111");
		GameObject.Find("partnerDetailCard").SendMessage("Lock");
		Client.RunUntil(() => Main.gPlayer.sPartnerMap[111].safeLock == 0);
	}

	[Fact]
	public void TheAlbumCountsNewCardsAndGivesACompleteSetsRewardOnce()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelAlbumGO);
		// The album fills in from server replies, so this waits for the last row and the item
		// count; one more frame then updates the labels.
		Client.RunUntil(() => GameObject.Find("cardListReward3") != null && Main.gPlayer.itemCardCollectNum == 2);
		Engine.Run(1);
		Assert.Equal("Collected: 3 partners and 2 items", ui.panelAlbum.labelCollection.text);
		Assert.Equal("Set 1 - cards collected: 3|", Row(1));
		Tap("cardListReward1");
		Client.RunUntil(() => ui.panelPopupGetItemAnimGO != null && ui.panelPopupGetItemAnimGO.activeSelf);
		Assert.Equal("Gems x20", ui.panelPopupGetItemAnim.labelItems.text);
		Client.RunUntil(() => Row(1) == "Set 1 - cards collected: 3|Reward taken");
		// A second claim of the same set is refused with a pop-up.
		Tap("cardListReward1");
		Client.RunUntil(() => Client.PopUp() == "Could not get the reward.");
		Main.instance.SendMessage("OnPopUpBoxOK");

		// Twin Blade is a card demo never had: it joins the collection and completes set 2, whose
		// reward, Lysa, is one more; set 3 (Lysa and Gorran) stays incomplete.
		Assert.Equal("Set 2 - cards collected: 2|", Row(2));
		ui.SwapPanel(ui.panelCompositeGO);
		Engine.Run(2);
		ui.panelComposite.Composite();
		// The composed Twin Blade raises the item collection count from 2 to 3.
		Client.RunUntil(() => Main.gPlayer.itemCardCollectNum == 3);
		ui.SwapPanel(ui.panelAlbumGO);
		Client.RunUntil(() => Row(2) == "Set 2 - cards collected: 3|");
		Tap("cardListReward2");
		Client.RunUntil(() => ui.panelPopupCardGetAnimGO != null && ui.panelPopupCardGetAnimGO.activeSelf);
		Assert.Equal("Lysa", ui.panelPopupCardGetAnim.labelCards.text);
		// Lysa's arrival makes four partners and puts one card toward set 3.
		Client.RunUntil(() => Main.gPlayer.partnerCardCollectNum == 4 && Row(3) == "Set 3 - cards collected: 1|");
		Tap("cardListReward3");
		// Set 3 is still incomplete, so its claim is refused.
		Client.RunUntil(() => Client.PopUp() == "Could not get the reward.");
	}
}
