using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The login scene's form (log in, register, Weibo) and a new player's name screen, start partner and
// tutorial, against the server stand-in.
public class LoginSceneTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public LoginSceneTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static string NewName()
	{
		return "n" + Guid.NewGuid().ToString("N").Substring(0, 8);
	}

	// The login form of a client with no remembered login, once the server is reached.
	PanelLogin Form()
	{
		Client.Start(m_Server, null, null);
		Client.RunUntil(() => Main.gGlobal.gSocketTCP.aesReady);
		Engine.Frame();
		return GameObject.Find("LoginUIRoot").GetComponent<PanelLogin>();
	}

	static void Tap(Component button)
	{
		button.SendMessage("OnClick");
	}

	static void Type(PanelLogin form, string login, string password, GOButton button)
	{
		form.inputLoginName.text = login;
		form.inputPassword.text = password;
		Tap(button);
	}

	// Registers a fresh account on the form; the main menu comes up with the name screen.
	UIManager Register(string login)
	{
		PanelLogin form = Form();
		Type(form, login, "secret", form.buttonRegister);
		Client.RunUntil(() => Main.gUIManager.InitFinish && Main.gUIManager.panelChangeNameGO.activeSelf);
		return Main.gUIManager;
	}

	static void Confirm(PanelChangeName screen, string name)
	{
		screen.inputName.text = name;
		Tap(screen.buttonConfirm);
	}

	[Fact]
	public void TypedLoginIsTriedAgainOnTheSameFormAfterARefusal()
	{
		PanelLogin form = Form();
		// Nothing remembered: no login goes out by itself, and Weibo never signs in.
		Tap(GameObject.Find("ButtonWeiboLogin").transform);
		Engine.Frame();
		Assert.False(Main.instance.panelWait.activeSelf);
		Assert.Equal(0, Main.weibologin);

		Type(form, "demo", "wrong", form.buttonLogin);
		Client.RunUntil(() => Client.PopUp() != null);
		Assert.Equal(Client.Text("MSG_CHAR_LOGIN_FAIL"), Client.PopUp());
		Assert.True(form.gameObject.activeSelf);

		Main.instance.SendMessage("OnPopUpBoxOK");
		Type(form, "demo", "demo123", form.buttonLogin);
		Client.RunUntil(() => Main.gUIManager.InitFinish && Main.gPlayer.gAccount != null);
		Assert.Equal("Ayla", Main.gPlayer.gAccount.nickName);
		Assert.False(form.gameObject.activeSelf);
	}

	[Fact]
	public void RegisteringRemembersTheLoginAndATakenNameIsRefused()
	{
		string login = NewName();
		Register(login);
		Assert.Equal(login, PlayerPrefs.GetString("rtpLogin"));
		Assert.Equal("secret", PlayerPrefs.GetString("rtpPwd"));
		Client.Stop();

		PanelLogin form = Form();
		Type(form, login, "other", form.buttonRegister);
		Client.RunUntil(() => Client.PopUp() != null);
		Assert.Equal(Client.Text("MSG_REGISTER_MESSAGE_3"), Client.PopUp());
		// The refusal starts no login with the typed account.
		Engine.Frame();
		Assert.False(Main.instance.panelWait.activeSelf);
		Assert.True(form.gameObject.activeSelf);
	}

	// A new account gets the day's friend duels, as the seeded ones do.
	[Fact]
	public void ANewPlayerHasTheDaysFriendDuels()
	{
		UIManager ui = Register(NewName());
		ui.SwapPanel(ui.panelFriendListGO);
		Client.RunUntil(() => ui.panelFriendList.labelRemainFightNum.text == "3");
	}

	[Fact]
	public void NewPlayerChoosesANameAndAStartPartner()
	{
		UIManager ui = Register(NewName());
		PanelChangeName screen = ui.panelChangeName;
		Assert.Equal(new List<uint> { 1001, 1002, 1003 }, Main.gGlobal.partnerList);
		Transform mira = screen.transform.Find("partner1002");
		Assert.Equal("Mira", mira.GetComponent<UILabel>().text);
		Tap(mira);
		Assert.True(screen.panelChangeNamePopUp.activeSelf);

		// Each refused name leaves the name screen up, with its pop-up open again, and gives no partner.
		string[,] refusals = { { "", "MSG_CHAR_CREATE_ACCT_NICKNAME_INVALID" }, { "Ayla", "MSG_CHAR_CREATE_NICKNAME_REPEAT" },
			{ "Abcdefghijklm", "MSG_CHAR_CREATE_NICKNAME_TOO_LONG" } };
		for (int i = 0; i < refusals.GetLength(0); ++i)
		{
			Confirm(screen, refusals[i, 0]);
			Assert.False(screen.panelChangeNamePopUp.activeSelf);
			Client.RunUntil(() => Client.PopUp() != null);
			Assert.Equal(Client.Text(refusals[i, 1]), Client.PopUp());
			Assert.True(screen.panelChangeNamePopUp.activeSelf);
			Assert.True(ui.panelChangeNameGO.activeSelf);
			Assert.Empty(Main.gPlayer.sPartnerMap);
			Main.instance.SendMessage("OnPopUpBoxOK");
		}

		string nick = "R" + NewName();
		Confirm(screen, nick);
		Client.RunUntil(() => ui.panelTutorial.state == TutorialState.To_Mission_Page && Main.gPlayer.gAccount.nickName == nick);
		Assert.False(ui.panelChangeNameGO.activeSelf);
		Assert.Null(Client.PopUp());
		Assert.Equal("Tutorial step 1: To Mission Page", ui.panelTutorial.labelStep.text);
		Assert.Equal("1. Mira Lv 1", ui.panelMainPartner.labelTeam.text);
	}

	[Fact]
	public void TutorialStepsAreKeptResumedAtLoginAndEndWithStepZero()
	{
		string login = NewName();
		UIManager ui = Register(login);
		Tap(ui.panelChangeName.transform.Find("partner1001"));
		Confirm(ui.panelChangeName, "T" + login);
		Client.RunUntil(() => ui.panelTutorial.state == TutorialState.To_Mission_Page);
		Tap(ui.panelTutorial);
		Client.RunUntil(() => ui.panelTutorial.state == TutorialState.Mission_Induction_Normal);
		Assert.Equal((int)TutorialState.Mission_Induction_Normal, Main.gPlayer.ServerTutorialStep);

		// A later login resumes the kept step; tapping on runs the tutorial to its end.
		ui = LogInAgain(login);
		Client.RunUntil(() => ui.panelTutorial.state == TutorialState.Mission_Induction_Normal);
		Assert.False(ui.panelChangeNameGO.activeSelf);
		while (ui.panelTutorialGO.activeSelf)
		{
			TutorialState shown = ui.panelTutorial.state;
			Tap(ui.panelTutorial);
			Client.RunUntil(() => ui.panelTutorial.state == shown + 1);
		}
		Assert.True(Main.gPlayer.TutorialCompleted);
		Assert.Equal(0, Main.gPlayer.ServerTutorialStep);
		Assert.Equal("1. Arden Lv 1", ui.panelMainPartner.labelTeam.text);

		ui = LogInAgain(login);
		Client.RunUntil(() => Main.gPlayer.TutorialCompleted);
		Assert.False(ui.panelTutorialGO.activeSelf);
	}

	// A restart with the login that registering remembered: the client logs in by itself.
	UIManager LogInAgain(string login)
	{
		Client.Stop();
		Client.Start(m_Server, login, "secret");
		Client.RunUntil(() => Main.gUIManager.InitFinish);
		return Main.gUIManager;
	}
}
