// Stand-in for Unity's Screen: the game's design size, 960x640.
namespace UnityEngine
{
	public static class Screen
	{
		const int s_Width = 960, s_Height = 640;

		public static int width { get { return s_Width; } }
		public static int height { get { return s_Height; } }

		public static Resolution currentResolution
		{
			get { return new Resolution { width = s_Width, height = s_Height, }; }
		}
	}
}
