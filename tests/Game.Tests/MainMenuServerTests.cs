using System;
using System.Text;
using UnityEngine;
using Xunit;

// The main menu parts that the server stand-in drives: the day's login reward, food coming back, the
// marquee of server messages and the event banner.
public class MainMenuServerTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public MainMenuServerTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static string Owned()
	{
		return GameObject.Find("itemBox1").GetComponent<itemBox>().labelOwned.text;
	}

	// The market's count of the Truce Flag (box 1) once the server's list is in.
	static string OwnedTruceFlags(UIManager ui)
	{
		ui.SwapPanel(ui.panelMarketGO);
		Client.RunUntil(() => GameObject.Find("itemBox1") != null && Owned() != "");
		return Owned();
	}

	[Fact]
	public void TheDaysFirstLoginGivesItsRewardOnceAndATapClosesIt()
	{
		// A new player (the login fails until it registers) logs in for the first time: a Truce Flag, the
		// seed's reward, counted as the first login bonus.
		string name = "day" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Client.Start(m_Server, name, "secret");
		Client.RunUntil(() => Client.PopUp() == Client.Text("MSG_CHAR_LOGIN_FAIL"));
		Main.RegisterAccount();
		Client.RunUntil(() => Main.gUIManager.InitFinish && Main.gUIManager.panelDayLoginGO.activeSelf);
		UIManager ui = Main.gUIManager;
		Assert.Equal("Truce Flag", ui.panelDayLogin.labelReward.text);
		Assert.Equal(1, Main.gPlayer.gAccount.loginBonusCount);
		Assert.Equal(1u, Main.gPlayer.gAccount.loginBonusCountAcc);
		ui.panelDayLoginGO.SendMessage("OnClick");
		Assert.False(ui.panelDayLoginGO.activeSelf);
		Assert.Equal("Owned: 1", OwnedTruceFlags(ui));

		// The second login that day: no reward (the market's list comes after anything the login sent).
		Client.Stop();
		Client.Start(m_Server, name, "secret");
		Client.RunUntil(() => Main.gUIManager.InitFinish);
		ui = Main.gUIManager;
		Assert.Equal("Owned: 1", OwnedTruceFlags(ui));
		Assert.False(ui.panelDayLoginGO.activeSelf);
		Assert.Equal(0, Main.gPlayer.m_RewardID);
	}

	[Fact]
	public void FoodComingBackOnTheServerReachesTheUpperBar()
	{
		// bren's food comes back a point every 3 seconds (seed).
		Client.Start(m_Server, "bren", "bren123");
		Client.RunUntil(() => Main.gUIManager.InitFinish);
		uint food = Main.gPlayer.gAccount.actionPointFood;
		Client.RunUntil(() => Main.gPlayer.gAccount.actionPointFood > food);
		Assert.Equal("Food " + Main.gPlayer.gAccount.actionPointFood + "/30", Main.gUIManager.panelUpperInfo.labelFood.text);
	}

	[Fact]
	public void TheMarqueeShowsEachOnceMessageOnceAndTheLoopMessagesInTurn()
	{
		UILabel marquee = Client.LogIn(m_Server).panelUpperInfo.labelHorseLight;
		m_Server.Command("message 1 Hello riders");
		m_Server.Command("message 1 Good hunting");
		Client.RunUntil(() => marquee.text == "Hello riders");
		m_Server.Command("message 2 Once only");
		Client.RunUntil(() => marquee.text == "Once only");
		Client.RunUntil(() => marquee.text == "Good hunting");
		Client.RunUntil(() => marquee.text == "Hello riders");
		Assert.Empty(Main.gGlobal.horseLightMsgList);
	}

	[Fact]
	public void TheEventBannerLoadsFromTheServersHttp()
	{
		Client.LogIn(m_Server);
		texture1 banner = GameObject.Find("texture1").GetComponent<texture1>();
		Client.RunUntil(() => banner.Icon1.transform.localScale == new Vector3(635, 145, 1));
		Assert.Equal("Unlit/Transparent Colored", banner.Icon1.material.shader.name);
		WWW image = new WWW(Common.eventBannerURL);
		Assert.Equal("PNG", Encoding.ASCII.GetString(image.bytes, 1, 3));
	}
}
