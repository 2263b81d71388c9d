// Stand-in for NGUI's inventory example InvEquipment: the items worn, one a slot.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> m_Items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	// Puts the item in its template's slot; returns what was there (or the item itself if it has no slot).
	public InvGameItem Equip (InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	// Puts the item (null empties it) in the slot and returns the one it replaced.
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None) return item;
		if (item != null && item.baseItem != null && item.baseItem.slot != slot) return item;

		InvGameItem prev = GetItem(slot);
		if (item != null) m_Items[slot] = item;
		else m_Items.Remove(slot);
		return prev;
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return m_Items.TryGetValue(slot, out item) ? item : null;
	}
}
