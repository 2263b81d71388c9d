// Stand-in for Unity's KeyCode (only the keys the game asks for).
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		F = 102
	}
}
