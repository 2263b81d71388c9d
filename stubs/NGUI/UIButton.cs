// Stand-in for NGUI's UIButton: isEnabled turns the button's collider (so its taps) on and off.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	bool m_Enabled = true;

	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return (col != null) ? col.enabled : m_Enabled;
		}
		set
		{
			m_Enabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
		}
	}
}
