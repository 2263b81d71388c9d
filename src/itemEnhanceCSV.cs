/// <summary>
/// Enhance values of one item type for levels 1..10 (itemEnhanceData).
/// </summary>
public class itemEnhanceCSV
{
	public ushort m_Type;
	public ushort m_Attri_type;
	public ushort m_LV1;
	public ushort m_LV2;
	public ushort m_LV3;
	public ushort m_LV4;
	public ushort m_LV5;
	public ushort m_LV6;
	public ushort m_LV7;
	public ushort m_LV8;
	public ushort m_LV9;
	public ushort m_LV10;
}
