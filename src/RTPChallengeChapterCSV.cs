/// <summary>
/// One challenge chapter (RTPChallengeChapterData); a status of 0 hides it.
/// </summary>
public class RTPChallengeChapterCSV
{
	public const int CHALLENGE_CHAPTER_TYPE_NORMAL = 0;
	public const int CHALLENGE_CHAPTER_TYPE_STORY = 1;

	public uint Challenge_ChapterID;
	public int Challenge_ChapterType;
	public uint Challenge_ChapterStatus;
	public string Challenge_ChapterName;
}
