// Stand-in for NGUI's inventory example InvGameItem: one item made from a template.

public class InvGameItem
{
	// Twelve grades, worst to best.
	public enum Quality
	{
		Poor,
		Worn,
		Plain,
		Sturdy,
		Fine,
		Good,
		Superior,
		Rare,
		Enchanted,
		Epic,
		Legendary,
		Excellent,
	}

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem template)
	{
		this.id = id;
		baseItem = template;
	}
}
