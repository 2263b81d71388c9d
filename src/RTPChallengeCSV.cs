/// <summary>
/// One challenge of a challenge chapter (RTPChallengeData).
/// </summary>
public class RTPChallengeCSV
{
	// Reward kinds, as sent in CB_ChallengeQuestRewards.
	public const byte REWARD_TYPE_ITEM = 1;
	public const byte REWARD_TYPE_GEM = 2;
	public const byte REWARD_TYPE_PARTNER = 3;

	public uint Challenge_ID;
	public uint Challenge_ChapterID;
	public string Challenge_Name;
	public string Challenge_Description;
	public byte Challenge_RewardType;
	public uint Challenge_RewardID;
	public uint Challenge_RewardNum;
}
