// Stand-in for NGUI's UIGrid: Reposition lays the active children out on a grid of cells.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool sorted = false;

	/// <summary>
	/// Unlike NGUI's UIGrid, which lays its children out on Start and when repositionNow is set,
	/// nothing here calls Reposition, so positions change only when a caller invokes it.
	/// </summary>
	public void Reposition ()
	{
		Transform t = transform;
		List<Transform> list = new List<Transform>();

		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (child.gameObject.activeSelf) list.Add(child);
		}
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0;
		int y = 0;

		foreach (Transform child in list)
		{
			float depth = child.localPosition.z;
			child.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * x, 0f - cellHeight * y, depth) :
				new Vector3(cellWidth * y, 0f - cellHeight * x, depth);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
