/// <summary>
/// One newcomer tip (RTPNewbiesData).
/// </summary>
public class RTPNewbiesCSV
{
	public string title;
	public string Content;
	public string Pic;
	public uint ButtonType1;
	public uint ButtonType2;
	public uint ButtonType3;
}
