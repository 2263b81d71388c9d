/*
 * Drives a logged-in client against the shared server process through UI taps, SendMessage calls
 * and direct player requests, then waits with Client.RunUntil for the replies that change the
 * player's state. Each test logs in afresh through Client.LogIn. Dispose stops the client and
 * empties the purchase reply, so the next test starts with no purchase answer set. Some tests skip
 * the server: they build reply packets with Packets and run them straight through the client's
 * handlers, to check how the client reacts to replies it would not otherwise get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradenia.Network;
using UnityEngine;
using Xunit;

// Mail, market, payment, rewards, level-up, profile, settings and music on a running client.
public class MailMarketTests : IClassFixture<ServerProcess>, IDisposable
{
	/// <summary>
	/// Shared by every test in the class through xUnit's class fixture, so all of them talk to the
	/// same server process and its accounts.
	/// </summary>
	readonly ServerProcess m_Server;

	public MailMarketTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		// Resets the static reply that AndroidJavaObject hands back for a purchase;
		// PurchaseEndsInThePluginsAnswer sets it, and leaving it set would make later purchases
		// succeed.
		AndroidJavaObject.PurchaseReply = "";
		Client.Stop();
	}

	static string[] MailRows(UIManager ui)
	{
		// The true argument includes inactive rows, and the titles come back in child order, so
		// assertions also check the order of the list.
		return ui.panelMailList.gridMail.GetComponentsInChildren<OneMailInfo>(true).Select(r => r.labelTitle.text).ToArray();
	}

	[Fact]
	public void MailListOpensAndDeletesMails()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMailListGO);
		Assert.Equal(new[] { "Welcome", "A gift" }, MailRows(ui));

		// A tap opens the mail; the server deletes it, and the row and the open mail go.
		GameObject.Find("mail401").SendMessage("OnClick");
		Assert.Equal("Welcome to the game, Ayla!", ui.panelMailContent.labelContent.text);
		ui.panelMailContentGO.SendMessage("DeleteMail");
		// Waits on the player's mail map rather than the UI, because the row only goes once the
		// server's delete reply has been handled; the extra frame then lets the panels update
		// before the checks.
		Client.RunUntil(() => !Main.gPlayer.sMailList.ContainsKey(401));
		Engine.Frame();
		Assert.False(ui.panelMailContentGO.activeSelf);
		Assert.Equal(new[] { "A gift" }, MailRows(ui));

		// The mail is gone: the server refuses to delete it again.
		Main.gPlayer.DeleteMail(new List<uint> { 401 });
		// DeleteMail is called directly with id 401, which is already deleted, so the failure
		// pop-up comes from the server rather than from the UI.
		Client.RunUntil(() => Client.PopUp() == "Could not delete the mail.");
	}

	static RTPStackItem Held(uint itemId)
	{
		RTPStackItem item;
		// TryGetValue leaves item null when the id is not in the stack map, so callers that read
		// .stack must first know the item is held.
		Main.gPlayer.sStackItemMap.TryGetValue(itemId, out item);
		return item;
	}

	[Fact]
	public void MarketUsesAndBuysItemsOnTheServer()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMarketGO);
		// The market rows are built from the server's shop list, so the test waits until the
		// fourth box exists before touching any of them.
		Client.RunUntil(() => GameObject.Find("itemBox4") != null);
		Assert.Equal("30 GO coins", GameObject.Find("itemBox1").GetComponent<itemBox>().labelPrice.text);

		// Using the truce flag held: the server takes it and starts the truce.
		GameObject.Find("itemBox1").SendMessage("OnClick");
		// Waits for both effects of the use: the stack of item 2300600 reaches 0 and the account's
		// truce time starts counting.
		Client.RunUntil(() => Held(2300600).stack == 0 && Main.gPlayer.gAccount.stopWarDeltaTime > 0);
		GameObject.Find("itemBox1").SendMessage("OnClick");
		// The second tap finds no stack left; the pop-up is asserted at once, with no wait.
		Assert.Equal("You do not have enough of this item.", Client.PopUp());

		// Buying the scroll with GO coins, then using it during the truce asks first (mode 12).
		GameObject.Find("itemBox2").SendMessage("Buy");
		// Checks for null first, because Held returns null until the bought item arrives.
		Client.RunUntil(() => Held(2300700) != null && Held(2300700).stack == 1);
		Client.RunUntil(() => ui.panelMessage.labelMessage.text.Contains("Bought: Empty City Scroll"));
		// Stores the truce time before the second use so that the later wait can prove the scroll
		// extended it.
		uint truce = Main.gPlayer.gAccount.stopWarDeltaTime;
		GameObject.Find("itemBox2").SendMessage("OnClick");
		Assert.Equal("A truce is already running. Use Empty City Scroll to add to it?", Main.instance.popUpBox2ButtonLabel.text);
		// Confirms the two-button pop-up; the wait after it ends only once the scroll's stack is
		// gone and the truce time has grown.
		Main.instance.SendMessage("OnPopUpBox2ButtonOK");
		Client.RunUntil(() => Held(2300700).stack == 0 && Main.gPlayer.gAccount.stopWarDeltaTime > truce);

		// The server refuses an item not held, and a box the GO coins do not pay for.
		Main.gPlayer.UseItem(2300700);
		// Item 2300700 was used up above, so the server refuses it; box 3 then costs more GO coins
		// than the account holds.
		Client.RunUntil(() => Client.PopUp() == "Could not get the item.");
		Main.gPlayer.BuyItemsInChangeShop(3);
		Client.RunUntil(() => Client.PopUp() == "The action failed.");
	}

	[Fact]
	public void ShopBuyRepliesShowCardsAndSkipUnknownBoxes()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMarketGO);
		// Waits for all four shop boxes, so the reply handler can find box 3 in the charge shop
		// map.
		Client.RunUntil(() => Main.gPlayer.sChargeShopMap.Count == 4);

		// Box 99 is not in the shop map and must show no card animation; box 3 is, and its reply
		// with a card list opens the animation.
		foreach (uint box in new uint[] { 99, 3 })
		{
			PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_BuyItemsInChangeShop);
			pb.Write(box);
			pb.Write(new List<uint> { 1 });
			pb.Write(new List<uint> { 1004 });
			Packets.Run(pb);
			// The animation panel object exists only once a reply has been shown, so its null
			// state after each box tells whether that reply was skipped.
			Assert.Equal(box == 3, ui.panelPopupCardGetAnimGO != null);
		}
		Assert.Equal("Lysa", ui.panelPopupCardGetAnim.labelCards.text);
	}

	[Fact]
	public void PurchaseEndsInThePluginsAnswer()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMarketGO);
		Client.RunUntil(() => GameObject.Find("itemBox4") != null);
		GameObject.Find("itemBox4").SendMessage("Buy");
		// With the empty purchase reply the purchase fails at once.
		Assert.Equal("purchase fail", Client.PopUp());

		// A non-empty order id from the plugin counts as a successful purchase.
		AndroidJavaObject.PurchaseReply = "order-1";
		GameObject.Find("itemBox4").SendMessage("Buy");
		Assert.Equal("purchase success", Client.PopUp());

		// Result 0 gives the success pop-up and 1 the failure one, as the asserts show; the order
		// id matches the one the plugin returned.
		foreach (byte result in new byte[] { 0, 1 })
		{
			PacketBuff pb = new PacketBuff();
			// Built by hand with the account's net id right after the header, because this reply
			// is addressed to the account object rather than to the player.
			pb.WritePackHeader((ushort)RPC_RTPAccount_Enum.RPC_RTPAccount_CB_AddValueResult);
			pb.Write(Main.gPlayer.gAccount.m_netId);
			pb.Write(result);
			pb.Write("order-1");
			Packets.Run(pb);
			Assert.Equal(result == 0 ? "Your payment went through. GO coins were added." : "Your payment could not be added.", Client.PopUp());
		}
	}

	[Fact]
	public void ProfileShowsTheAccountAndItsTimers()
	{
		UIManager ui = Client.LogIn(m_Server);
		// Sets the truce time locally to 100 seconds so the profile panel has a running timer to
		// show.
		Main.gPlayer.gAccount.stopWarDeltaTime = 100;
		ui.SwapPanel(ui.panelFunctionPageGO);
		PanelPlayerDetail detail = ui.panelFunctionPageGO.GetComponentInChildren<PanelPlayerDetail>();
		Assert.Equal("Ayla", detail.playerNickName.text);
		Assert.Equal("Local", detail.serverName.text);
		// Waits until the timer has counted down by at least two seconds, which proves it ticks;
		// one more frame lets the label catch up before it is compared with the formatted value.
		Client.RunUntil(() => Main.gPlayer.gAccount.stopWarDeltaTime < 99);
		Engine.Frame();
		Assert.Equal(Main.SecondToTimeString(Main.gPlayer.gAccount.stopWarDeltaTime), detail.stopWarTime.text);
	}

	[Fact]
	public void SettingsMuteAndAreKeptAfterARestart()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelFunctionPageGO);
		PanelSystem system = ui.panelFunctionPageGO.GetComponentInChildren<PanelSystem>();
		// Music starts on, so one click on each of the three boxes turns all of them off.
		Assert.True(system.cbMusic.isChecked);
		foreach (UICheckbox box in new[] { system.cbMusic, system.cbSound, system.cbAwakeEffect })
			box.SendMessage("OnClick");
		Assert.True(Main.gMusicControl.musicSource.mute);
		Assert.True(Main.soundSource.mute);
		Assert.True(Main.IsAwakeEffectOff());

		// A restart reads them back from the stored prefs.
		string prefs = Engine.PlayerPrefsPath;
		// Closes the old connection first, then reloads the login scene as a restart would.
		Main.gGlobal.gSocketTCP.Close();
		Engine.Reset();
		Engine.PlayerPrefsPath = prefs;
		Application.LoadLevel(Main.LOGIN_SCENE);
		Client.RunUntil(() => Main.gUIManager.InitFinish);
		Assert.True(Main.soundSource.mute);
		Assert.True(Main.gMusicControl.musicSource.mute);
		Main.gUIManager.SwapPanel(Main.gUIManager.panelFunctionPageGO);
		system = Main.gUIManager.panelFunctionPageGO.GetComponentInChildren<PanelSystem>();
		Assert.False(system.cbMusic.isChecked || system.cbSound.isChecked || system.cbAwakeEffect.isChecked);
	}

	[Fact]
	public void MusicFadesToTheNextTrackAndEffectsFollowTheSoundSetting()
	{
		Client.LogIn(m_Server);
		MusicControl music = Main.gMusicControl;
		// Gives the battle track a clip so that PlayBattleBGM has something to switch to.
		music.battleBGM = new AudioClip();
		music.PlayBattleBGM();
		Engine.Frame();
		// One frame after the switch the volume is below full, showing a fade has started; the
		// wait then ends once the new clip plays at full volume.
		Assert.True(music.musicSource.volume < 1f);
		Client.RunUntil(() => music.musicSource.clip == music.battleBGM && music.musicSource.volume >= 1f);

		// With sound muted, effects must play muted, and playing twice must reuse one AudioSource
		// rather than add a second.
		Main.soundSource.mute = true;
		playAnimSE se = new GameObject("se").AddComponent<playAnimSE>();
		se.play("hit");
		se.play("hit");
		AudioSource source = se.GetComponent<AudioSource>();
		Assert.True(source.mute);
		Assert.Single(se.GetComponents<AudioSource>());
	}
}
