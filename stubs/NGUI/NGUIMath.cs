// Stand-in for NGUI's NGUIMath: the bounds of the widgets under a transform.
using UnityEngine;

public static class NGUIMath
{
	// Widgets have no drawn size here, so each counts as a point at its position relative to `root`.
	public static Bounds CalculateRelativeWidgetBounds (Transform root)
	{
		bool any = false;
		Vector3 min = new Vector3(0f, 0f, 0f);
		Vector3 max = new Vector3(0f, 0f, 0f);
		Collect(root, root, ref any, ref min, ref max);

		Vector3 center = new Vector3((min.x + max.x) * 0.5f, (min.y + max.y) * 0.5f, (min.z + max.z) * 0.5f);
		Vector3 size = new Vector3(max.x - min.x, max.y - min.y, max.z - min.z);
		return new Bounds(center, size);
	}

	static void Collect (Transform root, Transform t, ref bool any, ref Vector3 min, ref Vector3 max)
	{
		if (t != root && !t.gameObject.activeSelf) return;

		if (t.GetComponent<UIWidget>() != null)
		{
			Vector3 p = RelativePosition(root, t);
			if (!any)
			{
				min = p;
				max = p;
				any = true;
			}
			else
			{
				min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
				max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
			}
		}

		for (int i = 0; i < t.childCount; ++i) Collect(root, t.GetChild(i), ref any, ref min, ref max);
	}

	static Vector3 RelativePosition (Transform root, Transform t)
	{
		Vector3 p = new Vector3(0f, 0f, 0f);
		while (t != null && t != root)
		{
			Vector3 s = t.localScale;
			Vector3 lp = t.localPosition;
			p = new Vector3(lp.x + s.x * p.x, lp.y + s.y * p.y, lp.z + s.z * p.z);
			t = t.parent;
		}
		return p;
	}
}
