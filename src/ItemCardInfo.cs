/// <summary>
/// Pairs an RTPItem object with its RTPItemCSV table row; both are null until a caller sets them.
/// </summary>
public class ItemCardInfo
{
	public RTPItem info;
	public RTPItemCSV csv_info;
}
