/// <summary>
/// One row of the shop table (ShopData).
/// </summary>
public class ShopCSV
{
	public uint m_CSVIndex;
	public uint m_chargeshop_page;
	public uint m_type;
	public string m_icon_file;
	public string m_name;
	public string m_desc;
	public string m_attribute;
	public uint m_price;
}
