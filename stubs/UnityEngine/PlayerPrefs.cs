// Stand-in for Unity's PlayerPrefs: kept in the file Engine.PlayerPrefsPath ("key<TAB>type<TAB>value" lines),
// loaded on first use, written on Save and on every Set/Delete.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (s_Prefs == null)
					Load();
				return s_Prefs;
			}
		}

		internal static void ClearCache()
		{
			s_Prefs = null;
		}

		static void Load()
		{
			s_Prefs = new Dictionary<string, object>();
			string path = Engine.PlayerPrefsPath;
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] f = line.Split('\t');
				if (f.Length != 3)
					continue;
				string key = Unescape(f[0]), value = Unescape(f[2]);
				if (f[1] == "i")
					s_Prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else
					s_Prefs[key] = value;
			}
		}

		public static void Save()
		{
			string path = Engine.PlayerPrefsPath;
			if (string.IsNullOrEmpty(path))
				return;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string type = kv.Value is int ? "i" : "s";
				string value = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(Escape(kv.Key)).Append('\t').Append(type).Append('\t').Append(Escape(value)).Append('\n');
			}
			string dir = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		/// <summary>
		/// Each Set writes the whole file at once in this stub, whereas Unity keeps changes in
		/// memory until Save or quit.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Prefs[key] = value ?? "";
			Save();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			Save();
		}
	}
}
