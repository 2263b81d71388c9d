// Stand-in for NGUI's inventory example UIItemSlot: a slot showing an item kept elsewhere.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	// The item the slot shows.
	protected abstract InvGameItem observedItem { get; }

	// Puts the item where the slot's item lives and returns the one it replaced.
	protected abstract InvGameItem Replace (InvGameItem item);
}
