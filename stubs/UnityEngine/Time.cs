// Stand-in for Unity's Time: advanced by Engine.Frame.
namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time, s_DeltaTime;
		internal static int s_FrameCount;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
	}
}
