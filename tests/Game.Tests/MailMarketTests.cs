using System;
using System.Collections.Generic;
using System.Linq;
using Dradenia.Network;
using UnityEngine;
using Xunit;

// Mail, market, payment, rewards, level-up, profile, settings and music on a running client.
public class MailMarketTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public MailMarketTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		AndroidJavaObject.PurchaseReply = "";
		Client.Stop();
	}

	static string[] MailRows(UIManager ui)
	{
		return ui.panelMailList.gridMail.GetComponentsInChildren<OneMailInfo>(true).Select(r => r.labelTitle.text).ToArray();
	}

	// CB_SynMailGrp with mails (id, title, send time) as the server writes them.
	static void SynMails(bool init, params (uint id, string title, uint sent)[] mails)
	{
		PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_SynMailGrp);
		pb.Write((ushort)0);
		pb.Write(new RPCNetID());
		pb.Write(new RPCMask());
		pb.Write((ushort)mails.Length);
		foreach (var m in mails)
		{
			Packets.Head(pb, (ushort)RPC_RTPMail_Enum.RTPMail_CLASSID, 9000 + m.id, 1, 2, 3, 4, 5, 6);
			pb.Write(m.id);
			pb.Write(m.title);
			pb.Write("text");
			pb.Write((ushort)0);
			pb.Write(false);
			pb.Write(false);
			pb.Write(m.sent);
			pb.Write(0u);
			pb.Write(0u);
			pb.Write("");
			pb.Write("System");
		}
		pb.Write(init);
		Packets.Run(pb);
	}

	[Fact]
	public void MailListAddsOpensAndDeletesMails()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMailListGO);
		Assert.Equal(new[] { "Welcome" }, MailRows(ui));

		// A later sync adds each new mail once, newest first; an empty one adds nothing.
		uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		SynMails(false, (501, "Older", now - 7200), (502, "Newest", now));
		SynMails(false, (502, "Newest", now));
		SynMails(false);
		Engine.Frame();
		Assert.Equal(new[] { "Newest", "Welcome", "Older" }, MailRows(ui));

		// A tap opens the mail; the server deletes it, and the row and the open mail go.
		GameObject.Find("mail401").SendMessage("OnClick");
		Assert.Equal("Welcome to the game, Ayla!", ui.panelMailContent.labelContent.text);
		ui.panelMailContentGO.SendMessage("DeleteMail");
		Client.RunUntil(() => !Main.gPlayer.sMailList.ContainsKey(401));
		Engine.Frame();
		Assert.False(ui.panelMailContentGO.activeSelf);
		Assert.Equal(new[] { "Newest", "Older" }, MailRows(ui));

		PacketBuff failed = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_DeleteMail);
		failed.Write(new List<uint> { 501 });
		failed.Write(false);
		Packets.Run(failed);
		Assert.Equal("Could not delete the mail.", Client.PopUp());

		ui.panelNewMailGO.SetActive(true);
		PacketBuff sent = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_MailSent);
		sent.Write((ushort)3);
		Packets.Run(sent);
		Assert.Equal("Mail sent.", Client.PopUp());
		Assert.False(ui.panelNewMailGO.activeSelf);
	}

	static RTPStackItem Held(uint itemId)
	{
		RTPStackItem item;
		Main.gPlayer.sStackItemMap.TryGetValue(itemId, out item);
		return item;
	}

	[Fact]
	public void MarketUsesAndBuysItemsOnTheServer()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMarketGO);
		Client.RunUntil(() => GameObject.Find("itemBox4") != null);
		Assert.Equal("30 GO coins", GameObject.Find("itemBox1").GetComponent<itemBox>().labelPrice.text);

		// Using the truce flag held: the server takes it and starts the truce.
		GameObject.Find("itemBox1").SendMessage("OnClick");
		Client.RunUntil(() => Held(2300600).stack == 0 && Main.gPlayer.gAccount.stopWarDeltaTime > 0);
		GameObject.Find("itemBox1").SendMessage("OnClick");
		Assert.Equal("You do not have enough of this item.", Client.PopUp());

		// Buying the scroll with GO coins, then using it during the truce asks first (mode 12).
		GameObject.Find("itemBox2").SendMessage("Buy");
		Client.RunUntil(() => Held(2300700) != null && Held(2300700).stack == 1);
		Client.RunUntil(() => ui.panelMessage.labelMessage.text.Contains("Bought: Empty City Scroll"));
		uint truce = Main.gPlayer.gAccount.stopWarDeltaTime;
		GameObject.Find("itemBox2").SendMessage("OnClick");
		Assert.Equal("Truce time is at its limit. You cannot use Empty City Scroll now.", Main.instance.popUpBox2ButtonLabel.text);
		Main.instance.SendMessage("OnPopUpBox2ButtonOK");
		Client.RunUntil(() => Held(2300700).stack == 0 && Main.gPlayer.gAccount.stopWarDeltaTime > truce);

		// The server refuses an item not held, and a box the GO coins do not pay for.
		Main.gPlayer.UseItem(2300700);
		Client.RunUntil(() => Client.PopUp() == "Could not get the item.");
		Main.gPlayer.BuyItemsInChangeShop(3);
		Client.RunUntil(() => Client.PopUp() == "The action failed.");
	}

	[Fact]
	public void ShopBuyRepliesShowCardsAndSkipUnknownBoxes()
	{
		UIManager ui = Client.LogIn(m_Server);
		ui.SwapPanel(ui.panelMarketGO);
		Client.RunUntil(() => Main.gPlayer.sChargeShopMap.Count == 4);

		foreach (uint box in new uint[] { 99, 3 })
		{
			PacketBuff pb = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_BuyItemsInChangeShop);
			pb.Write(box);
			pb.Write(new List<uint> { 1 });
			pb.Write(new List<uint> { 1004 });
			Packets.Run(pb);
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
		Assert.Equal("purchase fail", Client.PopUp());

		AndroidJavaObject.PurchaseReply = "order-1";
		GameObject.Find("itemBox4").SendMessage("Buy");
		Assert.Equal("purchase success", Client.PopUp());

		foreach (byte result in new byte[] { 0, 1 })
		{
			PacketBuff pb = new PacketBuff();
			pb.WritePackHeader((ushort)RPC_RTPAccount_Enum.RPC_RTPAccount_CB_AddValueResult);
			pb.Write(Main.gPlayer.gAccount.m_netId);
			pb.Write(result);
			pb.Write("order-1");
			Packets.Run(pb);
			Assert.Equal(result == 0 ? "Your payment went through. GO coins were added." : "Your payment could not be added.", Client.PopUp());
		}
	}

	[Fact]
	public void RewardsShowTheirPopUps()
	{
		UIManager ui = Client.LogIn(m_Server);

		// Mail attachment: paper item, partner, money and gems.
		PacketBuff mail = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GetMailAttachment);
		mail.Write(401u);
		mail.Write(true);
		mail.Write(new List<uint> { 1, 2, 4, 7 });
		mail.Write(new List<uint> { 2302000, 1004, 0, 0 });
		mail.Write(new List<uint> { 2, 1, 500, 5 });
		Packets.Run(mail);
		Assert.Equal("Old Map Piece x2\nCoins x500\nGems x5", ui.panelPopupGetItemAnim.labelItems.text);
		Assert.Equal("Lysa", ui.panelPopupCardGetAnim.labelCards.text);
		ui.panelPopupGetItemAnimGO.SendMessage("OnClick");
		Assert.False(ui.panelPopupGetItemAnimGO.activeSelf);

		// Card list reward: an item card, and a failure.
		PacketBuff card = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GetCardListReward);
		foreach (uint v in new uint[] { 1, 1, 1, 2001, 1 })
			card.Write(v);
		Packets.Run(card);
		Assert.Equal("Lysa\nIron Sword", ui.panelPopupCardGetAnim.labelCards.text);
		card = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GetCardListReward);
		foreach (uint v in new uint[] { 0, 0, 0, 0, 0 })
			card.Write(v);
		Packets.Run(card);
		Assert.Equal("Could not get the reward.", Client.PopUp());
	}

	[Fact]
	public void UnknownRewardItemsAreSkipped()
	{
		UIManager ui = Client.LogIn(m_Server);
		PacketBuff rewards = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_Rewards);
		foreach (uint v in new uint[] { 10, 0, 20, 0, 0, 777 })
			rewards.Write(v);
		rewards.Write((byte)0);
		Packets.Run(rewards);

		PacketBuff pk = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_PKBattleResult);
		pk.Write((byte)1);
		pk.Write(true);
		pk.Write(10u);
		pk.Write("Bren");
		pk.Write(777u);
		pk.Write(1u);
		pk.Write(1u);
		pk.Write(true);
		Packets.Run(pk);

		PacketBuff guild = Packets.ToPlayer(RPC_Player_Enum.RPC_Player_CB_GuildQuestRewards);
		foreach (uint v in new uint[] { 5, 0, 0, 777 })
			guild.Write(v);
		guild.Write((byte)0);
		Packets.Run(guild);
		Assert.Null(ui.panelPopupGetItemAnimGO);
	}

	[Fact]
	public void LevelUpShowsTheBox()
	{
		UIManager ui = Client.LogIn(m_Server);
		Client.RunUntil(() => Main.gPlayer.curLevel == 5);
		Main.gPlayer.gAccount.LV = 6;
		Main.gPlayer.gAccount.battleUnitCount = 4;
		Client.RunUntil(() => ui.panelLevelupGO != null && ui.panelLevelupGO.activeInHierarchy);
		Assert.Equal("Level up! You are now level [00DD00]6[-]", ui.panelLevelup.levelupText.text);
		Assert.EndsWith("New battle seat: [00DD00]Seat 4[-]", ui.panelLevelup.limitBreakText.text);
		Assert.Equal(4u, Main.gPlayer.curBattleUnitCount);
	}

	[Fact]
	public void ProfileShowsTheAccountAndItsTimers()
	{
		UIManager ui = Client.LogIn(m_Server);
		Main.gPlayer.gAccount.stopWarDeltaTime = 100;
		ui.SwapPanel(ui.panelFunctionPageGO);
		PanelPlayerDetail detail = ui.panelFunctionPageGO.GetComponentInChildren<PanelPlayerDetail>();
		Assert.Equal("Ayla", detail.playerNickName.text);
		Assert.Equal("Local", detail.serverName.text);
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
		Assert.True(system.cbMusic.isChecked);
		foreach (UICheckbox box in new[] { system.cbMusic, system.cbSound, system.cbAwakeEffect })
			box.SendMessage("OnClick");
		Assert.True(Main.gMusicControl.musicSource.mute);
		Assert.True(Main.soundSource.mute);
		Assert.True(Main.IsAwakeEffectOff());

		// A restart reads them back from the stored prefs.
		string prefs = Engine.PlayerPrefsPath;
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
		music.battleBGM = new AudioClip();
		music.PlayBattleBGM();
		Engine.Frame();
		Assert.True(music.musicSource.volume < 1f);
		Client.RunUntil(() => music.musicSource.clip == music.battleBGM && music.musicSource.volume >= 1f);

		Main.soundSource.mute = true;
		playAnimSE se = new GameObject("se").AddComponent<playAnimSE>();
		se.play("hit");
		se.play("hit");
		AudioSource source = se.GetComponent<AudioSource>();
		Assert.True(source.mute);
		Assert.Single(se.GetComponents<AudioSource>());
	}
}
