/// <summary>
/// Rarity scales of partners and items; the value is the index of the rank_E ... rank_S sprites.
/// </summary>
public class Util
{
	public enum partnerRare
	{
		PTRARE_E,
		PTRARE_D,
		PTRARE_C,
		PTRARE_B,
		PTRARE_A,
		PTRARE_S,
	}

	public enum itemRare
	{
		ITEMRARE_E,
		ITEMRARE_D,
		ITEMRARE_C,
		ITEMRARE_B,
		ITEMRARE_A,
		ITEMRARE_S,
	}
}
