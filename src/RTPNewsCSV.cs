/// <summary>
/// One news entry (RTPNewsData).
/// </summary>
public class RTPNewsCSV
{
	public string title;
	public string Content;
	public string Pic;
}
