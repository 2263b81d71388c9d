// Stand-in only (not Unity API): the frame loop and the scene/object bookkeeping that Unity does for the game.
// The example and the tests drive it: Reset, Frame/Run, RegisterScene, FillPlaceholders, input setters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
		}

		class PendingDestroy
		{
			public Object obj;
			public float time;
		}

		const BindingFlags k_Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<PendingDestroy> s_Destroys = new List<PendingDestroy>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, MethodInfo> s_Lifecycle = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static string PlayerPrefsPath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		public static TextWriter Log = Console.Error;
		// The last exception thrown by a game method the engine called (it is logged, and the frame goes on).
		public static Exception LastException;
		// The textures GUI drew in the last frame's OnGUI calls, in drawing order (they cover the scene).
		public static readonly List<Texture> GuiTextures = new List<Texture>();

		// ---------------------------------------------------------------- frame loop

		public static void Reset()
		{
			// As when the player quits: the enabled components get OnDisable first, so that handlers they
			// put on static events come off.
			foreach (GameObject go in s_Objects.ToArray())
				foreach (Component c in go.m_Components.ToArray())
					c.Deactivate();
			// Unlike Unity's quit, no OnDestroy or OnApplicationQuit is sent here: after the
			// OnDisable pass above, objects and components are only flagged destroyed and dropped
			// from the lists.
			foreach (GameObject go in s_Objects.ToArray())
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components)
					c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_Destroys.Clear();
			Resources.s_Cache.Clear();
			PlayerPrefs.ClearCache();
			Time.s_Time = Time.s_DeltaTime = 0f;
			Time.s_FrameCount = 0;
			Input.s_MousePosition = Vector3.zero;
			Input.s_Button0 = Input.s_Button0Last = Input.s_Down = Input.s_Up = false;
			Input.s_Touches = new Touch[0];
			GuiTextures.Clear();
			Application.s_LoadedLevelName = "";
			Application.s_Platform = RuntimePlatform.LinuxPlayer;
			LastException = null;
		}

		public static void Frame(float deltaTime = 1f / 30f)
		{
			Time.s_DeltaTime = deltaTime;
			Time.s_Time += deltaTime;
			Time.s_FrameCount++;
			Input.BeginFrame();

			List<Behaviour> live = new List<Behaviour>();
			foreach (GameObject go in s_Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is Behaviour)
							live.Add((Behaviour)c);

			foreach (Behaviour b in live)
				if (!b.m_Started && IsLive(b))
				{
					b.m_Started = true;
					CallLifecycle(b, "Start");
				}
			// No FixedUpdate is ever sent here, unlike Unity; the only per-frame messages are
			// Start, Update, LateUpdate and OnGUI, interleaved with coroutines and Invoke in this
			// order.
			foreach (Behaviour b in live)
				if (b.m_Started && IsLive(b))
					CallLifecycle(b, "Update");
			RunCoroutines();
			RunInvokes();
			foreach (Behaviour b in live)
				if (b.m_Started && IsLive(b))
					CallLifecycle(b, "LateUpdate");
			GuiTextures.Clear();
			// OnGUI runs exactly once per frame here, whereas Unity calls it several times a
			// frame, once for each GUI event such as layout, repaint and input.
			foreach (Behaviour b in live)
				if (b.m_Started && IsLive(b))
					CallLifecycle(b, "OnGUI");
			RunDestroys();
		}

		public static void Run(int frames, float deltaTime = 1f / 30f)
		{
			for (int i = 0; i < frames; i++)
				Frame(deltaTime);
		}

		static bool IsLive(Behaviour b)
		{
			return !b.m_Destroyed && b.m_Awoken && b.m_Enabled && b.m_GameObject.activeInHierarchy;
		}

		// ---------------------------------------------------------------- input and screen

		public static void SetMouse(Vector3 position, bool button0)
		{
			Input.s_MousePosition = position;
			Input.s_Button0 = button0;
		}

		// The touches Input reports until set again.
		public static void SetTouches(params Touch[] touches)
		{
			Input.s_Touches = touches ?? new Touch[0];
		}

		// What Application.platform reports (a device platform reads Input's touches).
		public static void SetPlatform(RuntimePlatform platform)
		{
			Application.s_Platform = platform;
		}

		// ---------------------------------------------------------------- scenes

		public static void RegisterScene(string name, Action build)
		{
			s_Scenes[name] = build;
		}

		internal static void LoadScene(string name, bool additive)
		{
			Action build;
			if (!s_Scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' could not be loaded: no scene builder registered");
				return;
			}
			// The old root objects go and the builder runs at once, inside the calling frame,
			// whereas Unity's SceneManager.LoadScene finishes its load only in the next frame.
			if (!additive)
			{
				foreach (GameObject go in s_Objects.ToArray())
					if (!go.m_Destroyed && go.transform.parent == null && !go.m_IsAsset)
						DestroyNow(go);
			}
			Application.s_LoadedLevelName = name;
			build();
		}

		// Gives every null public field of an engine/NGUI component type (or GameObject), and each null slot
		// of such an array, a blank child GameObject named after the field carrying that component.
		public static void FillPlaceholders(GameObject root)
		{
			foreach (Component c in root.GetComponentsInChildren<Component>(true))
			{
				if (c is Transform)
					continue;
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					Type ft = f.FieldType;
					if (PlaceholderType(ft) != null)
					{
						if (!(f.GetValue(c) as Object))
							f.SetValue(c, MakePlaceholder(c.gameObject, f.Name, ft));
					}
					else if (ft.IsArray && PlaceholderType(ft.GetElementType()) != null)
					{
						Array arr = f.GetValue(c) as Array;
						if (arr == null)
							continue;
						for (int i = 0; i < arr.Length; i++)
							if (!(arr.GetValue(i) as Object))
								arr.SetValue(MakePlaceholder(c.gameObject, f.Name + "[" + i + "]", ft.GetElementType()), i);
					}
					else if (!(f.GetValue(c) as Object))
					{
						if (ft == typeof(Texture) || ft == typeof(Texture2D))
							f.SetValue(c, new Texture2D(0, 0));
						else if (ft == typeof(AudioClip))
							f.SetValue(c, new AudioClip());
						else if (ft == typeof(Material))
							f.SetValue(c, new Material(Shader.Find("Diffuse")));
					}
				}
			}
		}

		// The component type a placeholder carries for a field type, or null if the field gets none.
		static Type PlaceholderType(Type t)
		{
			if (t == typeof(GameObject) || t == typeof(Transform))
				return t;
			if (t == typeof(Collider))
				return typeof(BoxCollider);
			if (t == typeof(Renderer))
				return typeof(MeshRenderer);
			if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
				return null;
			if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour))
				return null;
			if (t.Assembly == typeof(Component).Assembly || t.Assembly.GetName().Name == "NGUI")
				return t;
			return null;
		}

		static Object MakePlaceholder(GameObject parent, string name, Type fieldType)
		{
			GameObject child = new GameObject(name);
			child.transform.SetParent(parent.transform, false);
			Type t = PlaceholderType(fieldType);
			if (t == typeof(GameObject))
				return child;
			if (t == typeof(Transform))
				return child.transform;
			return child.AddComponent(t);
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found))
				return found;
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				found = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
				if (found != null)
					break;
			}
			if (found != null)
				s_Types[name] = found;
			return found;
		}

		// ---------------------------------------------------------------- calling game methods

		static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			string key = type.AssemblyQualifiedName + ":" + name + ":" + paramCount;
			MethodInfo m;
			if (s_Lifecycle.TryGetValue(key, out m))
				return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(k_Declared))
					if (mi.Name == name && mi.GetParameters().Length == paramCount && !mi.ContainsGenericParameters)
					{
						m = mi;
						break;
					}
			s_Lifecycle[key] = m;
			return m;
		}

		static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException ?? e;
				LastException = inner;
				Debug.LogException(inner);
				return null;
			}
		}

		internal static void CallLifecycle(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name, 0);
			if (m != null)
				Call(c, m, null);
		}

		// A method of that name with 0 or 1 parameters: the 1-parameter one gets the value (or its type's default).
		static bool Deliver(Component c, string name, object value, bool hasValue)
		{
			MethodInfo one = FindMethod(c.GetType(), name, 1);
			MethodInfo none = FindMethod(c.GetType(), name, 0);
			if (one != null && (hasValue || none == null))
			{
				Type pt = one.GetParameters()[0].ParameterType;
				object arg = value != null && pt.IsInstanceOfType(value) ? value : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
				Call(c, one, new object[] { arg });
				return true;
			}
			if (none != null)
			{
				Call(c, none, null);
				return true;
			}
			return false;
		}

		// Unity calls the method on every script of the object; a message nobody takes is an error.
		internal static void SendMessage(GameObject go, string name, object value, bool hasValue)
		{
			if (!SendTo(go, name, value, hasValue))
				Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		static bool SendTo(GameObject go, string name, object value, bool hasValue)
		{
			bool found = false;
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed)
					found |= Deliver(c, name, value, hasValue);
			return found;
		}


		// ---------------------------------------------------------------- coroutines

		internal static IEnumerator CallForEnumerator(MonoBehaviour owner, string name, object value)
		{
			MethodInfo m = FindMethod(owner.GetType(), name, 1);
			if (m != null && value != null)
				return Call(owner, m, new object[] { value }) as IEnumerator;
			m = FindMethod(owner.GetType(), name, 0) ?? m;
			if (m == null)
				return null;
			return Call(owner, m, m.GetParameters().Length == 0 ? null : new object[] { value }) as IEnumerator;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null)
				return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Name = name;
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Step(co);
			return co;
		}

		// Runs the coroutine until it yields something to wait for, or ends.
		static void Step(Coroutine co)
		{
			co.m_StepFrame = Time.s_FrameCount;
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0)
				{
					co.m_Done = true;
					return;
				}
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					LastException = e;
					Debug.LogException(e);
					co.m_Done = true;
					return;
				}
				if (co.m_Done)
					return;
				if (!more)
				{
					co.m_Stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					co.m_Stack.Push((IEnumerator)y);
					continue;
				}
				co.m_Waiting = y;
				if (y is WaitForSeconds)
					co.m_WakeTime = Time.s_Time + ((WaitForSeconds)y).m_Seconds;
				return;
			}
		}

		static bool Ready(Coroutine co)
		{
			object w = co.m_Waiting;
			if (w is WaitForSeconds)
				return Time.s_Time >= co.m_WakeTime;
			if (w is Coroutine)
				return ((Coroutine)w).m_Done;
			if (w is WWW)
				return ((WWW)w).isDone;
			if (w is AsyncOperation)
				return ((AsyncOperation)w).isDone;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done || co.m_StepFrame == Time.s_FrameCount)
					continue;
				if (!co.m_Owner || !co.m_Owner.gameObject.activeInHierarchy)
				{
					co.m_Done = true;
					continue;
				}
				if (Ready(co))
					Step(co);
			}
			s_Coroutines.RemoveAll(co => co.m_Done);
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in s_Coroutines)
				if (ReferenceEquals(co.m_Owner, owner) && co.m_Name == name)
					co.m_Done = true;
		}

		internal static void StopCoroutinesOf(Component owner)
		{
			foreach (Coroutine co in s_Coroutines)
				if (ReferenceEquals(co.m_Owner, owner))
					co.m_Done = true;
		}

		// ---------------------------------------------------------------- Invoke

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.s_Time + delay });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => ReferenceEquals(e.owner, owner) && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(e) || e.time > Time.s_Time)
					continue;
				s_Invokes.Remove(e);
				if (!e.owner)
					continue;
				MethodInfo m = FindMethod(e.owner.GetType(), e.method, 0);
				if (m == null)
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
				else
					Call(e.owner, m, null);
			}
		}

		// ---------------------------------------------------------------- Destroy

		internal static void QueueDestroy(Object obj, float time)
		{
			s_Destroys.Add(new PendingDestroy { obj = obj, time = time });
		}

		static void RunDestroys()
		{
			foreach (PendingDestroy d in s_Destroys.ToArray())
			{
				if (d.time > Time.s_Time)
					continue;
				s_Destroys.Remove(d);
				if (d.obj)
					DestroyNow(d.obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject)
			{
				GameObject go = (GameObject)obj;
				go.transform.RemoveFromParent();
				DestroyTree(go);
			}
			else if (obj is Transform)
				Debug.LogError("Destroying the transform component is not allowed.");
			else if (obj is Component)
				DestroyComponent((Component)obj);
			else
				obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.m_EnableSent)
			{
				c.m_EnableSent = false;
				CallLifecycle(c, "OnDisable");
			}
			if (c.m_Awoken)
				CallLifecycle(c, "OnDestroy");
			c.m_Destroyed = true;
			c.m_GameObject.m_Components.Remove(c);
			StopCoroutinesOf(c);
			s_Invokes.RemoveAll(e => ReferenceEquals(e.owner, c));
		}

		static void DestroyTree(GameObject go)
		{
			if (go.m_Destroyed)
				return;
			foreach (Component c in go.m_Components.ToArray())
				if (!(c is Transform))
					DestroyComponent(c);
			foreach (Transform child in go.transform.m_Children.ToArray())
				DestroyTree(child.gameObject);
			go.transform.m_Destroyed = true;
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		// ---------------------------------------------------------------- Instantiate

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (go == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<GameObject> originals = new List<GameObject>();
			GameObject root = CloneTree(go, map, originals);
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform))
					CopyFields((Component)kv.Key, (Component)kv.Value, map);
			foreach (GameObject o in originals)
				((GameObject)map[o]).m_ActiveSelf = o.m_ActiveSelf;
			root.name = go.name + "(Clone)";
			if (position.HasValue)
				root.transform.position = position.Value;
			if (rotation.HasValue)
				root.transform.rotation = rotation.Value;
			root.RefreshActivity();
			return map[original];
		}

		// Builds the copies inactive; Clone activates them once every field is copied.
		static GameObject CloneTree(GameObject go, Dictionary<Object, Object> map, List<GameObject> originals)
		{
			GameObject copy = new GameObject(go.name, false, false);
			copy.tag = go.tag;
			copy.layer = go.layer;
			copy.transform.localPosition = go.transform.localPosition;
			copy.transform.localRotation = go.transform.localRotation;
			copy.transform.localScale = go.transform.localScale;
			map[go] = copy;
			map[go.transform] = copy.transform;
			originals.Add(go);
			foreach (Component c in go.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component componentCopy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.AttachComponent(componentCopy);
				map[c] = componentCopy;
			}
			foreach (Transform child in go.transform.m_Children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map, originals);
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		// Member-wise copy like Unity's serialization: no readonly, [NonSerialized] or delegate fields;
		// references into the copied hierarchy (also inside arrays and lists) point to the copies.
		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(k_Declared))
				{
					if (f.IsInitOnly || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					f.SetValue(dst, Remap(f.GetValue(src), map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object)
			{
				Object copy;
				return map.TryGetValue((Object)value, out copy) ? copy : value;
			}
			if (value is Array)
			{
				Array arr = (Array)((Array)value).Clone();
				if (arr.Rank == 1 && !arr.GetType().GetElementType().IsValueType)
					for (int i = 0; i < arr.Length; i++)
						arr.SetValue(Remap(arr.GetValue(i), map), i);
				return arr;
			}
			if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object o in (IList)value)
					list.Add(Remap(o, map));
				return list;
			}
			// Any other reference value, such as an instance of a plain serializable class or a
			// dictionary, is shared between original and copy here, whereas Unity's cloning gives
			// the copy its own instance of a serializable class.
			return value;
		}
	}
}
