/// <summary>
/// One news entry (RTPNewsData).
/// </summary>
public class RTPNewsCSV
{
	public string title;
	public string Content;
	public string Pic;
	public uint ButtonType1;
	public uint ButtonType2;
	public uint ButtonType3;
}
