/// <summary>
/// One share reward (RTPShareRewardData).
/// </summary>
public class RTPShareRewardCSV
{
	public int ShareReward_ID;
	public uint ShareReward_Type;
	public uint ShareReward_RewardID;
	public uint ShareReward_Num;
	public string ShareRewardDefaultText;
	public string ShareRewardText;
}
