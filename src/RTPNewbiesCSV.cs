/// <summary>
/// One newcomer tip (RTPNewbiesData).
/// </summary>
public class RTPNewbiesCSV
{
	public string title;
	public string Content;
	public string Pic;
}
