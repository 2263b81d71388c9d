/// <summary>
/// Pairs an RTPPartner object with its RTPPartnerCSV table row; both are null until a caller sets
/// them.
/// </summary>
public class PartnerCardInfo
{
	public RTPPartner info;
	public RTPPartnerCSV csv_info;
}
