/// <summary>
/// One fusion recipe (RTPItemFusionData); item_F holds the six material cells.
/// </summary>
public class RTPItemFusionCSV
{
	public uint item_id;
	public uint item_idtype;
	public string item_icon;
	public uint item_NumofColumn;
	public uint[] item_F = new uint[6];
	public string item_Name;
	public string item_Description;
}
