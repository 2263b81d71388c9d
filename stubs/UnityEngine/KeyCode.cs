// Stand-in for Unity's KeyCode (only the keys the game asks for).
namespace UnityEngine
{
	public enum KeyCode
	{
		F = 102
	}
}
