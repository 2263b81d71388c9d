using UnityEngine;

/// <summary>
/// This example script demonstrates how Ngui's equipment system can be set up.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// Equipment on which this slot is attached
	/// </summary>

	public InvEquipment equipment;

	/// <summary>
	/// Which equipment slot should be observed?
	/// </summary>

	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item observed by this slot. Goes to the equipment's Item.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Item has been replaced -- put it back on.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
