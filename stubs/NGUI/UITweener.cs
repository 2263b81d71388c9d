// Stand-in for NGUI's UITweener: while enabled it moves its factor towards the end of the current
// direction over `duration` seconds, applies it, and switches itself off at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float m_Factor = 0f;
	int m_Direction = 1;

	public void Play (bool forward)
	{
		m_Direction = forward ? 1 : -1;
		enabled = true;
	}

	// Back to the start of the current direction.
	public void Reset ()
	{
		m_Factor = (m_Direction > 0) ? 0f : 1f;
		OnUpdate(m_Factor);
	}

	protected void Update ()
	{
		float step = (duration > 0f) ? Time.deltaTime / duration : 1f;
		m_Factor += m_Direction * step;

		bool done = false;
		if (m_Factor >= 1f && m_Direction > 0) { m_Factor = 1f; done = true; }
		else if (m_Factor <= 0f && m_Direction < 0) { m_Factor = 0f; done = true; }
		else if (m_Factor < 0f) m_Factor = 0f;
		else if (m_Factor > 1f) m_Factor = 1f;

		OnUpdate(m_Factor);
		if (done) enabled = false;
	}

	// Applies the value at `factor` (0 = from, 1 = to).
	protected abstract void OnUpdate (float factor);
}
