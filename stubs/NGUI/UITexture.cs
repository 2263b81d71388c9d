// Stand-in for NGUI's UITexture: holds its material and texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Material material;

	Texture m_Texture;

	public Texture mainTexture
	{
		get { return (material != null) ? material.mainTexture : m_Texture; }
		set
		{
			m_Texture = value;
			if (material != null) material.mainTexture = value;
		}
	}
}
