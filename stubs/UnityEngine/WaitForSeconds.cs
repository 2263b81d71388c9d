// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes once Time.time has advanced that far.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}
}
