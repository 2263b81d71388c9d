/// <summary>
/// One ranking list (RTPRankingData).
/// </summary>
public class RTPRankingCSV
{
	public string ranking_name;
	public byte ranking_type;
	public byte ranking_scoreType;
}
