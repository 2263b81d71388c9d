using UnityEngine;

/// <summary>
/// This example script demonstrates how Ngui's equipment system can be set up.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// Storage where the item actually resides.
	/// </summary>

	public UIItemStorage storage;

	/// <summary>
	/// Index within the storage array where the item resides.
	/// </summary>

	public int slot;

	/// <summary>
	/// Item pointed to by this slot.
	/// </summary>

	protected override InvGameItem observedItem { get { return storage != null ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Called when the item actually gets replaced -- save the new value in the storage.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return storage != null ? storage.Replace(slot, item) : item; }
}
