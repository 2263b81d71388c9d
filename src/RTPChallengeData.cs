using System.Collections.Generic;

/// <summary>
/// Challenge table grouped by Challenge_ChapterID, each group keyed by Challenge_ID in file order.
/// </summary>
public class RTPChallengeData
{
	private Dictionary<uint, Dictionary<uint, RTPChallengeCSV>> m_challengeDataMap = new Dictionary<uint, Dictionary<uint, RTPChallengeCSV>>();

	public RTPChallengeData(string fileName)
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
			RTPChallengeCSV challenge = new RTPChallengeCSV();
			mydata.Read("Challenge_ID", out challenge.Challenge_ID);
			mydata.Read("Challenge_ChapterID", out challenge.Challenge_ChapterID);
			mydata.Read("Challenge_Name", out challenge.Challenge_Name);
			mydata.Read("Challenge_Description", out challenge.Challenge_Description);
			mydata.Read("Challenge_RewardType", out challenge.Challenge_RewardType);
			mydata.Read("Challenge_RewardID", out challenge.Challenge_RewardID);
			mydata.Read("Challenge_RewardNum", out challenge.Challenge_RewardNum);

			Dictionary<uint, RTPChallengeCSV> chapterMap;
			if (!m_challengeDataMap.TryGetValue(challenge.Challenge_ChapterID, out chapterMap))
			{
				chapterMap = new Dictionary<uint, RTPChallengeCSV>();
				m_challengeDataMap.Add(challenge.Challenge_ChapterID, chapterMap);
			}
			// A repeated challenge id within a chapter is logged and the first row is kept.
			if (chapterMap.ContainsKey(challenge.Challenge_ID))
			{
				Logger.LogMessage("dulpucate key" + challenge.Challenge_ID.ToString());
			}
			else
			{
				chapterMap.Add(challenge.Challenge_ID, challenge);
			}
			mydata.MoveNext();
		}
	}

	/// <summary>
	/// The challenges of one chapter, or null when the chapter has none.
	/// </summary>
	public Dictionary<uint, RTPChallengeCSV> GetChallengeMap(uint chapterID)
	{
		Dictionary<uint, RTPChallengeCSV> chapterMap;
		if (m_challengeDataMap.TryGetValue(chapterID, out chapterMap))
		{
			return chapterMap;
		}
		return null;
	}
}
