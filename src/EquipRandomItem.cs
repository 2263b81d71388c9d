using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This example script demonstrates how Ngui's equipment system can be set up.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		// If we have no equipment to put the item on, then there is nothing to do
		if (equipment == null) return;

		// Get a list of items
		List<InvBaseItem> items = InvDatabase.list[0].items;

		// The list must have items, otherwise we have an error
		if (items.Count == 0) return;

		// Pick a random quality from poor to uber
		int maxQuality = 12;

		// Pick a random item from the database
		int itemIndex = Random.Range(0, items.Count);

		// Find the template
		InvBaseItem template = items[itemIndex];

		// Create the equipment
		InvGameItem item = new InvGameItem(itemIndex, template);

		// Pick a random quality and item level
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);

		// Equip the item
		equipment.Equip(item);
	}
}
