// Stand-in for Unity's GUITexture: holds a texture; draws nothing.
namespace UnityEngine
{
	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
	}
}
