/*
 * Drives the card screens through a real client logged in to the shared test server, then checks
 * labels and the player's maps once the replies arrive. Each test first logs in, which leaves the
 * enhance panel open. It then picks a main card and any materials by tapping named objects, starts
 * the action, and steps the result animation by clicks. The card data comes from the server seed,
 * so the expected numbers and names belong to the seeded accounts. Dispose stops the client after
 * every test, so each test starts with a fresh login.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The card screens: card list, sort options, enhance / star-up / awake with the result screen, share.
// demo enhances partner 101 and keeps its items; bren (partners 601-604 besides 111, one awake stamp)
// stars up 602 and awakens 601.
public class CardsTests : IClassFixture<ServerProcess>, IDisposable
{
	/// <summary>
	/// Exact here, unlike Unity's ==, which allows a tiny epsilon.
	/// </summary>
	readonly ServerProcess m_Server;

	public CardsTests(ServerProcess server)
	{
		m_Server = server;
	}

	/// <summary>
	/// xUnit makes a new instance per test and disposes it afterwards, so the client never carries
	/// state from one test to the next.
	/// </summary>
	public void Dispose()
	{
		Client.Stop();
	}

	static UIManager UI { get { return Main.gUIManager; } }

	static void Login(ServerProcess server, string name)
	{
		Client.Start(server, name, name + "123");
		// The formation map is only filled once the player's data has arrived, so this waits for
		// the login to finish and not just for the UI.
		Client.RunUntil(() => UI.InitFinish && Main.gPlayer.sTeamFormationMap.Count > 0);
		// Every test starts on the enhance panel, which Pick and the button names below rely on.
		UI.SwapPanel(UI.panelIntensityGO);
		Engine.Run(2);
	}

	static void Tap(string name)
	{
		// A missing object makes Find return null, so the test fails here with a null reference
		// rather than silently tapping nothing.
		GameObject.Find(name).SendMessage("OnClick");
		Engine.Run(2);
	}

	// The enhance screen with its card and, for a partner, the materials picked in the card list.
	static void Pick(string slot, uint main, params uint[] materials)
	{
		// The slot button opens the card list and the main card is chosen by its object name,
		// "card" plus its uid.
		Tap(slot);
		Tap("card" + main);
		// With no materials only the main card is chosen, which is all a star up or awake needs
		// before the test adds its own cards.
		if (materials.Length == 0)
			return;
		Tap("buttonSelectCards");
		foreach (uint uid in materials)
			Tap("card" + uid);
		// Confirm hands the chosen materials back to the enhance panel; two frames let it refresh
		// its cost label.
		UI.panelCard.Confirm();
		Engine.Run(2);
	}

	static string Label(UILabel label)
	{
		return label.text;
	}

	/// <summary>
	/// Waits until the result is fully shown (animState 2, continue tab still hidden), then the
	/// first click brings up the continue tab and the second closes the result panel.
	/// </summary>
	static void TapResultToTheEnd()
	{
		Client.RunUntil(() => UI.panelIntensifyAnim != null && UI.panelIntensifyAnim.tabContinueGO.activeSelf == false && UI.panelIntensifyAnim.animState == 2);
		UI.panelIntensifyAnimGO.SendMessage("OnClick");
		Assert.True(UI.panelIntensifyAnim.tabContinueGO.activeSelf);
		UI.panelIntensifyAnimGO.SendMessage("OnClick");
		Engine.Run(2);
		Assert.False(UI.panelIntensifyAnimGO.activeSelf);
	}

	[Fact]
	public void EnhanceUsesTheMaterialsAndShowsTheNewLevel()
	{
		Login(m_Server, "demo");
		Pick("buttonSelectPartner", 101, 102, 103);
		// Cost shown for the two materials 102 and 103.
		Assert.Equal("150", UI.panelIntensity.enhanceCostText.text);
		UI.panelIntensity.doEnhance();

		TapResultToTheEnd();
		PanelIntensifyAnim result = UI.panelIntensifyAnim;
		Assert.Equal("5", result.set1PartnerOldLV.text);
		Assert.Equal("8", result.set1PartnerNewLV.text);   // 900 exp, doubled by the great-success event
		Assert.Equal("Lv 8/50", UI.panelIntensity.p_lv.text);
		Assert.Equal(11850u, Main.gPlayer.gAccount.money);
		Tap("buttonSelectCards");
		// The used materials are gone, so the card list offered for materials is empty.
		Assert.Empty(UI.panelCard.gridCards.GetComponentsInChildren<SingleCard>());
		Assert.Equal(new uint[] { 101 }, Main.gPlayer.sPartnerMap.Keys.ToArray());
	}

	[Fact]
	public void StarUpChangesThePartnerAndSharingGivesGemsOnceADay()
	{
		Login(m_Server, "bren");
		Pick("buttonSelectPartner", 602);
		Assert.Equal("Star Up", UI.panelIntensity.buttonIntensityLabel.text);
		// Exactly two cards: one is refused at the button, three are not taken.
		PanelIntensity panel = UI.panelIntensity;
		// cards(n) takes the first n of 603, 604 and 111 from the player's partners and wraps each
		// with its CSV info, as the card list would pass them; a uid missing from the map throws.
		Func<int, List<PartnerCardInfo>> cards = n => new uint[] { 603, 604, 111 }.Take(n).Select(uid => Main.gPlayer.sPartnerMap[uid]).Select(p => new PartnerCardInfo { info = p, csv_info = p.partnerCsvInfo }).ToList();
		// One card: the panel accepts it, but pressing the button shows the two-card message.
		panel.ChangeSacrificeCard(cards(1), null);
		panel.doEnhance();
		Assert.Equal("A star up needs two cards.", Main.instance.popUpBoxLabel.text);
		// Three cards: the cost drops to 0 and the button is disabled, so nothing can be sent.
		panel.ChangeSacrificeCard(cards(3), null);
		Assert.Equal("0", panel.enhanceCostText.text);
		Assert.False(panel.intensityButton.isEnabled);

		Tap("buttonSelectCards");
		Tap("card603");
		Tap("card604");
		UI.panelCard.Confirm();
		Assert.Equal("150", panel.enhanceCostText.text);
		UI.panelIntensity.doEnhance();
		// The star up asks for confirmation first; this presses OK on that pop-up.
		Main.instance.SendMessage("OnPopUpBox2ButtonOK");

		// Unlike TapResultToTheEnd, this waits only for animState 2, because the share button is
		// checked between the two clicks.
		Client.RunUntil(() => UI.panelIntensifyAnim != null && UI.panelIntensifyAnim.animState == 2);
		PanelIntensifyAnim result = UI.panelIntensifyAnim;
		Assert.Equal("D", result.set2PartnerOldGrade.text);
		Assert.Equal("C", result.set2PartnerNewGrade.text);
		Assert.Equal("War Cry", result.set2PartnerNewSkill2.text);
		// The first click shows the share button along with the continue step.
		result.gameObject.SendMessage("OnClick");
		Assert.True(result.shareButtonGO.activeSelf);
		result.shareButtonGO.SendMessage("OnClick");
		Assert.Equal("My card got stronger!", UI.panelShareBox.labelText.text);
		uint gems = Main.gPlayer.gAccount.gem;
		UI.panelShareBox.Share();
		// Sharing adds 10 gems once the server replies.
		Client.RunUntil(() => Main.gPlayer.gAccount.gem == gems + 10);
		// A second share reward request on the same day is refused with this pop-up.
		Main.gPlayer.GetShareReward(4);
		Client.RunUntil(() => Main.instance.popUpBoxLabel.text == "Could not get the share reward.");

		result.gameObject.SendMessage("OnClick");
		Engine.Run(2);
		// The star up changes the partner's template id and resets its level, now capped at 60.
		Assert.Equal(1017u, Main.gPlayer.sPartnerMap[602].partner_id);
		Assert.Equal("Lv 1/60", UI.panelIntensity.p_lv.text);
	}

	[Fact]
	public void AwakeUsesAStampAndShowsTheNewSkills()
	{
		Login(m_Server, "bren");
		Pick("buttonSelectPartner", 601);
		Assert.Equal("Awaken", UI.panelIntensity.buttonIntensityLabel.text);
		UI.panelIntensity.doEnhance();
		Main.instance.SendMessage("OnPopUpBox2ButtonOK");

		TapResultToTheEnd();
		// Index 2 is the third skill, empty ("--") before the awake.
		Assert.Equal("--", UI.panelIntensifyAnim.set3PartnerOldSkills[2].text);
		Assert.Equal("Lance Charge", UI.panelIntensifyAnim.set3PartnerNewSkills[2].text);
		Assert.Equal(1021u, Main.gPlayer.sPartnerMap[601].partner_id);
		// The single awake stamp is used up, leaving a stack of 0.
		Assert.Equal(0u, Main.gPlayer.sStackItemMap[2301000].stack);
		// No stamp left: the server refuses a second awake.
		Main.gPlayer.AwakeCard(601);
		Client.RunUntil(() => Main.instance.popUpBox.activeSelf);
	}

	[Fact]
	public void ChecksStopTheEnhanceBeforeAnythingIsSent()
	{
		Login(m_Server, "demo");
		PanelIntensity panel = UI.panelIntensity;
		// With no card chosen the panel refuses at once.
		panel.doEnhance();
		Assert.Equal("Choose a card to enhance first.", Main.instance.popUpBoxLabel.text);

		Pick("buttonSelectItem", 201, 202);
		Assert.Equal("50", panel.enhanceCostText.text);
		// Money is lowered locally below the cost of 50; one frame lets the panel recolour the
		// cost label red.
		Main.gPlayer.gAccount.money = 10;
		Engine.Run(1);
		Assert.Equal(Color.red, panel.enhanceCostText.color);

		// The server refuses what the screen would not send: a partner used up for an item.
		Main.instance.popUpBox.SetActive(false);
		// Sends the request directly, bypassing the screen's checks, with partner 101 as material
		// for item 201.
		Main.gPlayer.UpgradeCard(201, (byte)Common.CardType.CARD_TYPE_ITEM, new List<uint> { 101 });
		Client.RunUntil(() => Main.instance.popUpBox.activeSelf);
		// The refusal leaves both items in place.
		Assert.Equal(2, Main.gPlayer.sItemMap.Count);
	}

	[Fact]
	public void SortOptionsFollowTheListModeAndSortTheList()
	{
		Login(m_Server, "demo");
		PanelSortCard sort = UI.panelSortCard;
		// The sort panel is activated before InitPanel so the options it builds are in the
		// hierarchy being counted.
		UI.panelSortCardGO.SetActive(true);
		Func<int> shown = () => sort.optionGrid.transform.childCount;
		// Formation mode shows 12 options and disables the general selection's collider.
		sort.InitPanel(CardListModeEnum.FORMATION, CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL, CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL);
		Assert.Equal(12, shown());
		Assert.False(sort.objectGeneralSelection.GetComponent<BoxCollider>().enabled);
		// Collection mode shows 9 options and enables that collider again.
		sort.InitPanel(CardListModeEnum.COLLECTION, CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL, CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL);
		Assert.Equal(9, shown());
		Assert.True(sort.objectGeneralSelection.GetComponent<BoxCollider>().enabled);
		// Switching the display to items narrows the options to 2.
		sort.DisplayTypeUpdated(CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL);
		Assert.Equal(2, shown());

		// The item list to pick from, sorted by rarity both ways.
		Tap("buttonSelectItem");
		// Opened from the item list for materials, the panel offers 5 options.
		UI.panelCard.ShowSortPanel();
		Assert.Equal(5, shown());
		// Reads the UIDs of the cards in grid order, joined by commas.
		Func<string> order = () => string.Join(",", UI.panelCard.gridCards.GetComponentsInChildren<SingleCard>().Select(c => c.ItemInfo.UID));
		// The rarity option is found by its object name under the option grid.
		OneSortCardOption rarity = sort.optionGrid.transform.Find("CARD_PRECIOUSNESS").GetComponent<OneSortCardOption>();
		Assert.Equal("High to low", rarity.labelTwo.text);
		// Box two sorts high to low: 202 before 201.
		rarity.checkBoxTwo.gameObject.SendMessage("OnClick");
		Assert.Equal("202,201", order());
		// Box one sorts low to high and unchecks box two, so the pair acts as one choice.
		rarity.checkBoxOne.gameObject.SendMessage("OnClick");
		Assert.Equal("201,202", order());
		Assert.False(rarity.checkBoxTwo.isChecked);
		// The pick closes the sort panel once it has slid out.
		Client.RunUntil(() => !UI.panelSortCardGO.activeSelf);
	}
}
