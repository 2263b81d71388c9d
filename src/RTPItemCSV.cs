/// <summary>
/// One row of the item table (RTPItemData).
/// </summary>
public class RTPItemCSV
{
	// Item_type: 0..3 equipment, 4 money, 4 and above stackable.
	public const uint ITEM_TYPE_STACK_ITEM = 5;
	/// <summary>
	/// The paper, stamp and element types take the three values that follow the stack item type.
	/// </summary>
	public const uint ITEM_TYPE_PAPER = 6;
	public const uint ITEM_TYPE_STAMP = 7;
	public const uint ITEM_TYPE_ELEMENT = 8;

	public uint Item_id;
	/// <summary>
	/// Shown by the pop-ups, the cards and the fight result; when no row matches, the pop-ups show
	/// the id's digits instead.
	/// </summary>
	public string Name;
	public uint Item_type;
	public uint Item_rare;
	public uint Item_ReinNum;
	public ushort Item_MaxLV;
	public string Item_Description;
	public string Item_FunctionDesc;
	public uint Item_BuyGprice;
	public uint Item_SellMprice;
	public byte Item_Unique;
	public byte Item_Consume;
	public byte Item_QuestItem;
	public byte Item_Steal;
	public uint Item_ATK;
	public uint Item_DEF;
	public uint Item_STR;
	public uint Item_HP;
	public uint Item_INT;
	public uint Item_UpSTR;
	public uint Item_UpHP;
	public uint Item_UpINT;
	public uint Item_MP;
	public string Item_icon;
	/// <summary>
	/// Up to three function descriptions, each with its own detail text.
	/// </summary>
	public string item_FuncDesc1;
	public string item_FuncDetail1;
	public string item_FuncDesc2;
	public string item_FuncDetail2;
	public string item_FuncDesc3;
	public string item_FuncDetail3;
}
