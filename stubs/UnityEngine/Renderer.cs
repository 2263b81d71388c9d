// Stand-in for Unity's Renderer: holds its material; draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_Material;

		public bool enabled = true;

		public Material material
		{
			get
			{
				if (m_Material == null)
					m_Material = new Material(Shader.Find("Diffuse"));
				return m_Material;
			}
			set { m_Material = value; }
		}
	}
}
