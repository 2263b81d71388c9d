// Stand-in for Unity's Resources: reads under Engine.ResourcesPath. *.csv/*.txt/*.xml/*.bytes give a TextAsset,
// *.prefab a prefab asset (one component type name a line, added to its root, or CHILD/Type to a child at that
// path, with field=value words after it for the fields the prefab sets, an object field's value naming the
// child path that holds it; then Engine.FillPlaceholders).
// Art has no files: a missing texture, sound, material or prefab gives a blank object; missing text gives null.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly string[] s_TextExtensions = { ".csv", ".txt", ".xml", ".bytes" };
		internal static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + (systemTypeInstance == null ? "" : systemTypeInstance.FullName);
			Object cached;
			if (s_Cache.TryGetValue(key, out cached) && cached)
				return cached;
			Object o = LoadUncached(path, systemTypeInstance);
			if (o != null)
				s_Cache[key] = o;
			return o;
		}

		static Object LoadUncached(string path, Type type)
		{
			string name = Path.GetFileName(path);
			string file = Path.Combine(Engine.ResourcesPath ?? "", path);
			bool wantText = type == null || type == typeof(Object) || type == typeof(TextAsset);
			bool wantPrefab = type == null || type == typeof(Object) || type == typeof(GameObject);
			if (wantPrefab && File.Exists(file + ".prefab"))
				return LoadPrefab(name, file + ".prefab");
			if (wantText)
			{
				foreach (string ext in s_TextExtensions)
					if (File.Exists(file + ext))
						return new TextAsset(name, File.ReadAllBytes(file + ext));
				string e = Path.GetExtension(path).ToLowerInvariant();
				if (Array.IndexOf(s_TextExtensions, e) >= 0 && File.Exists(file))
					return new TextAsset(Path.GetFileNameWithoutExtension(path), File.ReadAllBytes(file));
			}
			if (type == null || type == typeof(Object))
				type = GuessType(path);
			return Blank(name, type);
		}

		// What an untyped Load of a missing file stands for, from the game's resource folders.
		static Type GuessType(string path)
		{
			string p = path.Replace('\\', '/').ToLowerInvariant();
			if (p.StartsWith("prefab/"))
				return typeof(GameObject);
			if (p.StartsWith("audio/"))
				return typeof(AudioClip);
			if (p.StartsWith("ui/") || p.Contains("/main menu/"))
				return typeof(Texture2D);
			return null;
		}

		static Object Blank(string name, Type type)
		{
			Object o = null;
			if (type == typeof(GameObject))
				o = new GameObject(name, true);
			else if (type == typeof(Texture2D) || type == typeof(Texture))
				o = new Texture2D(0, 0);
			else if (type == typeof(AudioClip))
				o = new AudioClip();
			else if (type == typeof(Material))
				o = new Material(Shader.Find("Diffuse"));
			if (o != null)
				o.name = name;
			return o;
		}

		static GameObject LoadPrefab(string name, string file)
		{
			GameObject root = new GameObject(name, true);
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//"))
					continue;
				string[] words = line.Split(' ');
				int slash = words[0].LastIndexOf('/');
				GameObject go = slash > 0 ? (GameObject)Child(root, words[0].Substring(0, slash), typeof(GameObject)) : root;
				Component c = go.AddComponent(words[0].Substring(slash + 1));
				for (int i = 1; i < words.Length; i++)
				{
					string[] kv = words[i].Split('=');
					System.Reflection.FieldInfo f = c.GetType().GetField(kv[0]);
					f.SetValue(c, typeof(Object).IsAssignableFrom(f.FieldType) ? Child(root, kv[1], f.FieldType) : Convert.ChangeType(kv[1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			Engine.FillPlaceholders(root);
			return root;
		}

		// The child at the path under the root (made where missing), or its component of the type.
		static Object Child(GameObject root, string path, Type type)
		{
			Transform t = root.transform;
			foreach (string name in path.Split('/'))
			{
				Transform next = t.Find(name);
				if (next == null)
				{
					next = new GameObject(name).transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			if (type == typeof(GameObject))
				return t.gameObject;
			return t.GetComponent(type) ?? t.gameObject.AddComponent(type);
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation();
		}
	}
}
