// Stand-in for NGUI's UISlider: holds its value, kept within 0..1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float m_Value = 1f;

	public float sliderValue
	{
		get { return m_Value; }
		set { m_Value = (value < 0f) ? 0f : (value > 1f ? 1f : value); }
	}
}
