// Stand-in for NGUI's inventory example InvBaseItem: an item template.

public class InvBaseItem
{
	// Where an item is worn; None cannot be equipped.
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Head,
		Hands,
		Feet,
		Trinket,
	}

	public int id = 0;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}
