using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;

/// <summary>
/// Does Unity's part and no more: registers the scene builders, loads the login scene, runs the
/// frame loop and turns typed commands into the taps a player would make. After each command it
/// prints what is on screen: the active labels under the active panels, and what the renderers and GUI draw.
///
///   Example --list URL [--prefs FILE] [--login NAME --password PASSWORD] [--scene NAME]
///   commands: click NAME | send NAME METHOD | show PANEL | input NAME TEXT | tap X Y | frames N | quit
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string login = null, password = null, scene = null;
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
			// Another scene than the login one: no login.
			else if (args[i] == "--scene") scene = args[i + 1];
		}
		Engine.Log = Environment.GetEnvironmentVariable("EXAMPLE_LOG") != null ? Console.Error : null;
		if (login != null)
		{
			PlayerPrefs.SetString("rtpLogin", login);
			PlayerPrefs.SetString("rtpPwd", password ?? string.Empty);
			PlayerPrefs.Save();
		}
		Scenes.Register();
		Application.LoadLevel(scene ?? global::Main.LOGIN_SCENE);
		for (int i = 0; i < 300 && scene == null && !Started(); ++i)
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

	// The main menu is up, or a pop-up says why not, or the login form waits for a player who has no
	// remembered login (once the server is reached).
	static bool Started()
	{
		return global::Main.gUIManager.InitFinish || global::Main.instance.popUpBox.activeSelf
			|| (string.IsNullOrEmpty(global::Main.gGlobal.m_LoginName) && global::Main.gGlobal.gSocketTCP.aesReady);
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
			// A press and release at a screen point (pixels from the bottom left of the 960x640 screen).
			case "tap":
				Vector3 point = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
				Engine.SetMouse(point, true);
				Frame();
				Engine.SetMouse(point, false);
				Run(15);
				break;
			case "frames":
				Run(int.Parse(words[1]));
				break;
			default:
				Console.WriteLine("! commands: click NAME | send NAME METHOD | show PANEL | input NAME TEXT | tap X Y | frames N | quit");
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
		foreach (string rootName in new string[] { "Main", "LoginUIRoot", "AllUIPanelGO", "Inventory" })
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
		PrintDrawn();
		Console.WriteLine("----");
	}

	// The textured quads on active objects (named, at their screen point), then what GUI painted over them.
	static void PrintDrawn()
	{
		List<string> drawn = new List<string>();
		Camera cam = Camera.main;
		foreach (MeshRenderer r in cam != null ? UnityEngine.Object.FindObjectsOfType(typeof(MeshRenderer)) : new UnityEngine.Object[0])
		{
			Vector3 p = (r.transform.position - cam.transform.position) * (cam.pixelHeight * 0.5f / cam.orthographicSize);
			drawn.Add(string.Format("{0} at {1:0},{2:0}", r.name, p.x + cam.pixelWidth * 0.5f, p.y + cam.pixelHeight * 0.5f));
		}
		if (drawn.Count > 0)
			Console.WriteLine("drawn: " + string.Join("; ", drawn));
		if (Engine.GuiTextures.Count > 0)
			Console.WriteLine("gui: " + string.Join(", ", Engine.GuiTextures.ConvertAll(t => t.name)));
	}

	static string Path(Transform t, Transform root)
	{
		string path = t.name;
		for (Transform p = t.parent; p != null && p != root; p = p.parent)
			path = p.name + "/" + path;
		return path;
	}
}
