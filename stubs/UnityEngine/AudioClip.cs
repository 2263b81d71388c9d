// Stand-in for Unity's AudioClip: blank sound of zero length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length;
	}
}
