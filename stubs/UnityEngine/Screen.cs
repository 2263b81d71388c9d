// Stand-in for Unity's Screen: 960x640 unless Engine.SetScreen changes it.
namespace UnityEngine
{
	public static class Screen
	{
		internal static int s_Width = 960, s_Height = 640;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }

		public static Resolution currentResolution
		{
			get { return new Resolution { width = s_Width, height = s_Height, refreshRate = 60 }; }
		}
	}
}
