// Stand-in for NGUI's inventory example UIItemStorage: items kept by index.
using System.Collections.Generic;
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> m_Items = new List<InvGameItem>();

	public InvGameItem GetItem (int slot)
	{
		return (slot >= 0 && slot < m_Items.Count) ? m_Items[slot] : null;
	}

	// Puts the item at the index and returns the one it replaced.
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0) return item;
		while (m_Items.Count <= slot) m_Items.Add(null);

		InvGameItem prev = m_Items[slot];
		m_Items[slot] = item;
		return prev;
	}
}
