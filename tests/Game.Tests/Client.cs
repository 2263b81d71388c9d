using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the client the way Unity does: the login scene's objects, then frames.
public static class Client
{
	public static void Start(ServerProcess server, string login, string password)
	{
		Engine.Reset();
		Engine.Log = null;
		Engine.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".txt");
		if (login != null)
		{
			PlayerPrefs.SetString("rtpLogin", login);
			PlayerPrefs.SetString("rtpPwd", password);
		}
		Common.serverListURL = server.ListUrl;
		Common.eventBannerURL = server.ListUrl + "banner.png";
		Scenes.Register();
		Application.LoadLevel(Main.LOGIN_SCENE);
	}

	// Closes the connection so that no late packet reaches the next test.
	public static void Stop()
	{
		if (Main.gGlobal != null)
			Main.gGlobal.gSocketTCP.Close();
		if (Engine.PlayerPrefsPath != null)
			File.Delete(Engine.PlayerPrefsPath);
	}

	// Logs in as demo and waits for the main menu.
	public static UIManager LogIn(ServerProcess server)
	{
		Start(server, "demo", "demo123");
		RunUntil(() => Main.gUIManager.InitFinish);
		return Main.gUIManager;
	}

	public static string Text(string key)
	{
		return Main.gGlobal.gCSVManager.m_stringTableData.Get(key);
	}

	// The one-button pop-up's text, null while it is closed.
	public static string PopUp()
	{
		return Main.instance.popUpBox.activeSelf ? Main.instance.popUpBoxLabel.text : null;
	}

	// Runs frames until the condition holds (at most a few seconds of real time).
	public static void RunUntil(Func<bool> condition)
	{
		for (int i = 0; i < 400 && !condition(); ++i)
		{
			Engine.Frame();
			Thread.Sleep(10);
		}
		Assert.True(condition(), "condition not reached");
	}
}
