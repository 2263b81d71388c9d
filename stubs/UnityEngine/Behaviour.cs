// Stand-in for Unity's Behaviour: a component that can be enabled and disabled (OnEnable/OnDisable).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (m_GameObject == null || !m_Awoken || !m_GameObject.activeInHierarchy)
					return;
				if (value && !m_EnableSent)
				{
					m_EnableSent = true;
					Engine.CallLifecycle(this, "OnEnable");
				}
				else if (!value && m_EnableSent)
				{
					m_EnableSent = false;
					Engine.CallLifecycle(this, "OnDisable");
				}
			}
		}

		internal override bool IsEnabled
		{
			get { return m_Enabled; }
		}
	}
}
