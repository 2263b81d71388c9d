// Stand-in for Unity's GameObject: a named node of the live scene list carrying a Transform and components,
// with activity (SetActive/activeSelf/activeInHierarchy), component look-up and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string can be assigned to tag in this stub, unlike Unity, which throws for a tag
		/// that is not defined.
		/// </summary>
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_ActiveCached;		// last activeInHierarchy the components were told about
		internal bool m_IsAsset;			// prefab asset root: never in the scene
		Transform m_Transform;

		public string tag = "Untagged";
		/// <summary>
		/// Any value is kept here, while Unity accepts only layers 0 to 31 and logs an error for
		/// others.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset) : this(name, asset, true)
		{
		}

		internal GameObject(string name, bool asset, bool active)
		{
			this.name = name;
			m_IsAsset = asset;
			m_ActiveSelf = active;
			m_Transform = new Transform();
			AttachComponent(m_Transform);
			Engine.s_Objects.Add(this);
			RefreshActivity();
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || m_IsAsset || !m_ActiveSelf)
					return false;
				Transform p = m_Transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		internal bool IsAsset
		{
			get { return m_Transform.root.gameObject.m_IsAsset; }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			m_ActiveSelf = value;
			RefreshActivity();
		}

		// Sends Awake/OnEnable/OnDisable to the components of this object and its children whose
		// hierarchy activity changed.
		internal void RefreshActivity()
		{
			if (m_Destroyed)
				return;
			bool now = activeInHierarchy;
			if (now != m_ActiveCached)
			{
				m_ActiveCached = now;
				foreach (Component c in m_Components.ToArray())
				{
					if (c.m_Destroyed || c.gameObject != this)
						continue;
					if (now)
						c.Activate();
					else
						c.Deactivate();
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
				child.gameObject.RefreshActivity();
		}

		internal void AttachComponent(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform))
				return m_Transform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			AttachComponent(c);
			if (m_ActiveCached)
				c.Activate();
			return c;
		}

		public Component AddComponent(string className)
		{
			Type t = Engine.FindType(className);
			if (t == null || !typeof(Component).IsAssignableFrom(t))
			{
				Debug.LogError("AddComponent: no component type named " + className);
				return null;
			}
			return AddComponent(t);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}


		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T)
					list.Add((T)c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)GetComponentInChildren(typeof(T));
		}

		// Like Unity: searches this object and its active children, depth first.
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy && !IsAsset)
				return null;
			Component c = GetComponent(type);
			if (c != null)
				return c;
			foreach (Transform child in m_Transform.m_Children)
			{
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null)
					return c;
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy && !IsAsset)
				return;
			foreach (Component c in m_Components)
				if (!c.m_Destroyed && c is T)
					list.Add((T)c);
			foreach (Transform child in m_Transform.m_Children)
				child.gameObject.CollectInChildren(list, includeInactive);
		}

		public void SendMessage(string methodName)
		{
			Engine.SendMessage(this, methodName, null, false);
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.SendMessage(this, methodName, value, true);
		}

		// Finds an active object by name, or by a path "A/B" ("/A/B": A must be a root).
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			bool rooted = name[0] == '/';
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in Engine.s_Objects)
			{
				if (go.m_Destroyed || go.name != first || !go.activeInHierarchy)
					continue;
				if (rooted && go.transform.parent != null)
					continue;
				if (slash < 0)
					return go;
				Transform t = go.transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}
	}
}
