// Stand-in for Unity's AnimationClip: a name and a length (blank clips have length 0).
namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length;
	}
}
