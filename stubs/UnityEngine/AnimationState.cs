// Stand-in for Unity's AnimationState: one clip's playback state inside an Animation.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		public string name;
		public float length;
		public float time;
		public float speed = 1f;
		public bool enabled;
	}
}
