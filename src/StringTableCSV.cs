/// <summary>
/// One localised text (StringTableData).
/// </summary>
public class StringTableCSV
{
	public string m_Key;
	public string m_Message;
}
