// Stand-in for NGUI's inventory example InvDatabase: item templates; each enabled database is in `list`.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable ()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable ()
	{
		list.Remove(this);
	}

	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
		{
			foreach (InvBaseItem item in db.items)
			{
				if (item != null && item.id == id) return item;
			}
		}
		return null;
	}
}
