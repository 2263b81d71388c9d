using System.Collections.Generic;

/// <summary>
/// Challenge chapter table split by Challenge_ChapterType: story chapters in one map, all others
/// in the normal map; both keyed by Challenge_ChapterID.
/// </summary>
public class RTPChallengeChapterData
{
	public Dictionary<uint, RTPChallengeChapterCSV> m_normalChallengeChapterDataMap = new Dictionary<uint, RTPChallengeChapterCSV>();
	public Dictionary<uint, RTPChallengeChapterCSV> m_storyChallengeChapterDataMap = new Dictionary<uint, RTPChallengeChapterCSV>();

	public RTPChallengeChapterData(string fileName)
	{
		ReadCSV(fileName);
	}

	public void ReadCSV(string fileName)
	{
		DealWithCSV csvDealWithCSV = new DealWithCSV();
		MyDataTable mydata = csvDealWithCSV.Read(fileName);
		mydata.MoveFirst();
		while (!mydata.IsLineEmpty())
		{
			RTPChallengeChapterCSV chapter = new RTPChallengeChapterCSV();
			mydata.Read("Challenge_ChapterID", out chapter.Challenge_ChapterID);
			mydata.Read("Challenge_ChapterType", out chapter.Challenge_ChapterType);
			mydata.Read("Challenge_ChapterStatus", out chapter.Challenge_ChapterStatus);
			mydata.Read("Challenge_ChapterName", out chapter.Challenge_ChapterName);

			Dictionary<uint, RTPChallengeChapterCSV> dataMap = chapter.Challenge_ChapterType == RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_STORY ? m_storyChallengeChapterDataMap : m_normalChallengeChapterDataMap;
			// A repeated chapter id is logged and the first row is kept.
			if (dataMap.ContainsKey(chapter.Challenge_ChapterID))
			{
				Logger.LogMessage("dulpucate key" + chapter.Challenge_ChapterID.ToString());
			}
			else
			{
				dataMap.Add(chapter.Challenge_ChapterID, chapter);
			}
			mydata.MoveNext();
		}
	}
}
