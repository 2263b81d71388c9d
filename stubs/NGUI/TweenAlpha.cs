// Stand-in for NGUI's TweenAlpha: moves the alpha of the widget (or else the panel) on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate (float factor)
	{
		float a = from * (1f - factor) + to * factor;

		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
		{
			w.alpha = a;
			return;
		}
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) p.alpha = a;
	}
}
