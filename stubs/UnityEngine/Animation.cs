// Stand-in for Unity's legacy Animation: plays named states for their length (advanced by its Update);
// unknown names get blank states of length 0, which end on the next frame. Nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		AnimationClip m_Clip;

		public AnimationClip clip
		{
			get
			{
				if (m_Clip == null)
					m_Clip = new AnimationClip();
				return m_Clip;
			}
			set { m_Clip = value; }
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!m_States.TryGetValue(name, out s))
				{
					s = new AnimationState();
					s.name = name;
					if (m_Clip != null && m_Clip.name == name)
						s.length = m_Clip.length;
					m_States[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States.Values)
					if (s.enabled)
						return true;
				return false;
			}
		}

		public bool Play()
		{
			return Play(clip.name);
		}

		// Like Unity's default mode: stops the other states, starts this one from its beginning.
		public bool Play(string name)
		{
			foreach (AnimationState other in m_States.Values)
				other.enabled = false;
			AnimationState s = this[name];
			s.time = 0f;
			s.enabled = true;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States.Values)
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		public void Stop(string name)
		{
			AnimationState s;
			if (m_States.TryGetValue(name, out s))
			{
				s.enabled = false;
				s.time = 0f;
			}
		}

		void Update()
		{
			foreach (AnimationState s in m_States.Values)
			{
				if (!s.enabled)
					continue;
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length)
					s.enabled = false;
			}
		}
	}
}
