/// <summary>
/// One row of the partner table (RTPPartnerData).
/// </summary>
public class RTPPartnerCSV
{
	public uint Char_id;
	public string Char_Display_id;
	public string Char_Name;
	public string Char_NickName;
	public string Char_Description;
	public uint Char_Rare;
	public uint Char_ReinNum;
	public ushort Char_MaxLV;
	public uint Char_Type;
	public string Char_PicID;
	public string Char_DisplayPicID;
	public byte Char_Sex;
	public uint Char_Class1;
	public uint Char_Class2;
	public uint Char_Country;
	public int Char_Arms;
	/// <summary>
	/// New partner cards start with these values as str, int and arms, and a star-up adds the new
	/// row's values.
	/// </summary>
	public uint Char_StSTR;
	public uint Char_StINT;
	public uint Char_StHP;
	public uint Char_UpSTR;
	public uint Char_UpINT;
	public uint Char_UpHP;
	public uint Char_skill1ID;
	public uint Char_skill2ID;
	public uint Char_skill3ID;
	public uint Char_skill4ID;
	public uint Char_skill5ID;
	public string Char_TalkStWar;
	public string Char_TalkASingled;
	public string Char_TalkBSingled;
	public string Char_TalkWinSingled;
	public string Char_TalkWinWar;
	public uint Char_ExpBonus;
	public string Char_TalkLoseWar;
	public uint Char_SellMprice;
	/// <summary>
	/// Zero means no reincarnation or awakening; the upgrade and awake handlers refuse a partner
	/// whose id here is 0.
	/// </summary>
	public uint Char_Reincarnation_id;
	public uint Char_Awake_id;
}
