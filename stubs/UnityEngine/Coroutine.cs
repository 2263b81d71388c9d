// Stand-in for Unity's Coroutine: a running IEnumerator of a MonoBehaviour, advanced by Engine.Frame.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_Name;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Waiting;		// what the coroutine yielded last
		internal float m_WakeTime;
		internal bool m_Done;
		internal int m_StepFrame;		// frame it last ran in: a yield resumes on a later frame
	}
}
