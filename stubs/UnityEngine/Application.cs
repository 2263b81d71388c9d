// Stand-in for Unity's Application: scenes are the builders registered with Engine.RegisterScene.
using System;

namespace UnityEngine
{
	public static class Application
	{
		internal static string s_LoadedLevelName = "";

		public static string loadedLevelName { get { return s_LoadedLevelName; } }

		internal static RuntimePlatform s_Platform = RuntimePlatform.LinuxPlayer;

		public static RuntimePlatform platform { get { return s_Platform; } }

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

		// The folder of Engine.PlayerPrefsPath, so a test that moves the prefs moves the saved data too.
		public static string persistentDataPath
		{
			get
			{
				string dir = string.IsNullOrEmpty(Engine.PlayerPrefsPath) ? null : System.IO.Path.GetDirectoryName(Engine.PlayerPrefsPath);
				return (string.IsNullOrEmpty(dir) ? AppContext.BaseDirectory : dir).TrimEnd('/', '\\');
			}
		}

		// Destroys every object, then builds the scene.
		public static void LoadLevel(string name)
		{
			Engine.LoadScene(name, false);
		}

		public static void LoadLevelAdditive(string name)
		{
			Engine.LoadScene(name, true);
		}
	}
}
