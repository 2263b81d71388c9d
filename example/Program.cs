using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does Unity's part and no more: registers the scene builders, loads the login scene, runs the
/// frame loop and turns typed commands into the taps a player would make. After each command it
/// prints what is on screen: the active labels under the active panels.
///
///   Example --list URL [--prefs FILE] [--login NAME --password PASSWORD]
///   commands: click NAME | send NAME METHOD | show PANEL | input NAME TEXT | frames N | quit
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string login = null, password = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--list")
			{
				Common.serverListURL = args[i + 1];
				// The server stand-in's HTTP serves the event banner beside the list.
				Common.eventBannerURL = new Uri(new Uri(args[i + 1]), "banner.png").ToString();
			}
			else if (args[i] == "--login") login = args[i + 1];
			else if (args[i] == "--password") password = args[i + 1];
			// A second client on the same machine keeps its own PlayerPrefs.
			else if (args[i] == "--prefs") Engine.PlayerPrefsPath = args[i + 1];
		}
		Engine.Log = Environment.GetEnvironmentVariable("EXAMPLE_LOG") != null ? Console.Error : null;
		if (login != null)
		{
			PlayerPrefs.SetString("rtpLogin", login);
			PlayerPrefs.SetString("rtpPwd", password ?? string.Empty);
			PlayerPrefs.Save();
		}
		Scenes.Register();
		Application.LoadLevel(global::Main.LOGIN_SCENE);
		for (int i = 0; i < 300 && !Started(); ++i)
			Frame();
		Run(15);
		PrintScreen();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (words[0] == "quit")
				break;
			try
			{
				Command(words);
			}
			catch (Exception e)
			{
				Console.WriteLine("! " + e.Message);
			}
			PrintScreen();
		}
		return 0;
	}

	// The main menu is up, or a pop-up says why not.
	static bool Started()
	{
		return global::Main.gUIManager.InitFinish || global::Main.instance.popUpBox.activeSelf;
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
			case "click":
				Find(words[1]).SendMessage("OnClick");
				Run(15);
				break;
			case "send":
				Find(words[1]).SendMessage(words[2]);
				Run(15);
				break;
			case "show":
				AllUIPanelGO all = Find("AllUIPanelGO").GetComponent<AllUIPanelGO>();
				global::Main.gUIManager.SwapPanel((GameObject)typeof(AllUIPanelGO).GetField(words[1]).GetValue(all));
				Run(15);
				break;
			case "input":
				Find(words[1]).GetComponent<UIInput>().text = words.Length > 2 ? words[2] : string.Empty;
				break;
			case "frames":
				Run(int.Parse(words[1]));
				break;
			default:
				Console.WriteLine("! commands: click NAME | send NAME METHOD | show PANEL | input NAME TEXT | frames N | quit");
				break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			throw new ArgumentException("no active object " + name);
		return go;
	}

	// A frame's 1/30 s of game time takes as long on the real clock, so the game's timers keep step with
	// the server's.
	static void Frame()
	{
		Engine.Frame();
		Thread.Sleep(33);
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; ++i)
			Frame();
	}

	static void PrintScreen()
	{
		Console.WriteLine("----");
		foreach (string rootName in new string[] { "Main", "AllUIPanelGO" })
		{
			GameObject root = GameObject.Find(rootName);
			if (root == null)
				continue;
			foreach (UILabel label in root.GetComponentsInChildren<UILabel>(false))
			{
				if (!label.enabled || string.IsNullOrEmpty(label.text))
					continue;
				Console.WriteLine(Path(label.transform, root.transform) + ": " + label.text);
			}
		}
		Console.WriteLine("----");
	}

	static string Path(Transform t, Transform root)
	{
		string path = t.name;
		for (Transform p = t.parent; p != null && p != root; p = p.parent)
			path = p.name + "/" + path;
		return path;
	}
}
