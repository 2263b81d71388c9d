// Stand-in for NGUI's UICheckbox: holds its state, tells onStateChange when it changes, and with a
// radioButtonRoot checking one turns off the other checkboxes under that root.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange (bool state);

	public OnStateChange onStateChange;

	bool m_Checked = false;
	Transform m_RadioRoot;

	// A property, not a field, so the scene loader's placeholders never make a plain checkbox a radio button.
	public Transform radioButtonRoot
	{
		get { return m_RadioRoot; }
		set { m_RadioRoot = value; }
	}

	public bool isChecked
	{
		get { return m_Checked; }
		set
		{
			if (m_Checked == value) return;
			m_Checked = value;

			if (value && radioButtonRoot != null) UncheckOthers(radioButtonRoot);
			if (onStateChange != null) onStateChange(value);
		}
	}

	// A tap toggles it; a radio button that is on stays on.
	void OnClick ()
	{
		if (!enabled) return;
		if (radioButtonRoot != null && m_Checked) return;
		isChecked = !m_Checked;
	}

	void UncheckOthers (Transform t)
	{
		UICheckbox cb = t.GetComponent<UICheckbox>();
		if (cb != null && cb != this) cb.isChecked = false;

		for (int i = 0; i < t.childCount; ++i) UncheckOthers(t.GetChild(i));
	}
}
