using UnityEngine;

/// <summary>
/// This example script demonstrates how Ngui's equipment system can be set up.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	/// <summary>
	/// ID's of items relevant to the game, with possible combinations of stats.
	/// </summary>
	public int[] itemIDs;

	void Start()
	{
		// With no IDs listed, nothing is equipped, but the component is still destroyed below.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			
			if (eq == null) 
			{
				// The Add Random Item script requires InvEquipment, and will auto-add it if it's missing.
				// But in this example we really need the InvEquipment, so let's auto-add it here.
				eq = gameObject.AddComponent<InvEquipment>();
			}
			
			// Random.Range with int bounds excludes the maximum, so qualities 0 to 11 are picked.
			int maxQuality = 12; // possible items are randomly picked from Poor to Exellent quality

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				// Get the desired Item ID
				int id = itemIDs[i];

				// Find the item in the database using its ID
				InvBaseItem template = InvDatabase.FindByID(id);

				// Unknown IDs are logged and skipped, and the remaining IDs are still equipped.
				if (template != null)
				{
					// Create an item using this item template
					InvGameItem item = new InvGameItem(id, template);

					// Pick a random quality and item level
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);

					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// We only needed this script to equip needed items. We're done.
		Destroy(this);
	}
}
