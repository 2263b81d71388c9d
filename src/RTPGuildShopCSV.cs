/// <summary>
/// One guild shop entry (RTPGuildShopData).
/// </summary>
public class RTPGuildShopCSV
{
	public uint item_id;
	public uint product_id;
	public string item_name;
	public ushort item_status;
	public string item_desc;
	public uint item_price;
	public uint item_cropsLv;
	public uint item_CDHour;
	public string item_iconID;
}
