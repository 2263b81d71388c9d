// Stand-in for Unity's Component: something attached to a GameObject. Also holds the stand-in's lifecycle
// bookkeeping (Awake/OnEnable/OnDisable/Start sent once each as Unity does).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_EnableSent;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject == null ? null : m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject == null ? base.name : m_GameObject.name; }
			set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return m_GameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public void SendMessage(string methodName)
		{
			m_GameObject.SendMessage(methodName);
		}

		internal virtual bool IsEnabled
		{
			get { return true; }
		}

		// The object became active in the hierarchy (or this was added to an active object).
		internal void Activate()
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				Engine.CallLifecycle(this, "Awake");
				if (m_Destroyed || !m_GameObject.activeInHierarchy)
					return;
			}
			if (IsEnabled && !m_EnableSent)
			{
				m_EnableSent = true;
				Engine.CallLifecycle(this, "OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (m_EnableSent)
			{
				m_EnableSent = false;
				Engine.CallLifecycle(this, "OnDisable");
			}
			Engine.StopCoroutinesOf(this);
		}
	}
}
