// Stand-in for Unity's Collider (only its enabled flag; no physics).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
}
