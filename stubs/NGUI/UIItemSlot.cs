// Stand-in for NGUI's inventory example UIItemSlot: a slot showing an item kept elsewhere.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	// The item picked up by a click and not yet put down (NGUI shows it on the cursor).
	static InvGameItem mDraggedItem;

	// Shows the observed item's quality, slot and level (empty when there is none).
	public UILabel label;

	// The item the slot shows.
	protected abstract InvGameItem observedItem { get; }

	// Puts the item where the slot's item lives and returns the one it replaced.
	protected abstract InvGameItem Replace (InvGameItem item);

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = (item != null) ? item.quality + " " + item.baseItem.slot + ", level " + item.itemLevel : "";
	}

	// A click puts the held item here (taking up what was here), or picks up this slot's item.
	void OnClick ()
	{
		if (mDraggedItem != null) mDraggedItem = Replace(mDraggedItem);
		else if (observedItem != null) mDraggedItem = Replace(null);
	}
}
