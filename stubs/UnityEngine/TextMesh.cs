// Stand-in for Unity's TextMesh: holds its text; draws nothing.
namespace UnityEngine
{
	public sealed class TextMesh : Component
	{
		public string text = "";
	}
}
