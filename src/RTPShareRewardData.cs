/*
 * Loads share reward rows from a CSV file into a public map keyed by the integer ShareReward_ID,
 * filled once by the constructor through ReadCSV. Each row holds a reward type, a reward id, an
 * amount and two texts. GetDayShareReward returns the row for an id, or null.
 */
using System.Collections.Generic;

public class RTPShareRewardData
{
    public Dictionary<int, RTPShareRewardCSV> m_dayShareRewardDataMap = new Dictionary<int, RTPShareRewardCSV>();
    private UIAtlas mAtlas;

    public RTPShareRewardData(string fileName)
    {
        ReadCSV(fileName);
    }

    public void SetAtlas(UIAtlas atlas)
    {
        mAtlas = atlas;
    }

    public UIAtlas GetAtlas()
    {
        return mAtlas;
    }

    public void ReadCSV(string fileName)
    {
        DealWithCSV csvDealWithCSV = new DealWithCSV();
        MyDataTable mydata = csvDealWithCSV.Read(fileName);
        mydata.MoveFirst();
        while (!mydata.IsLineEmpty())
        {
            RTPShareRewardCSV shareReward = new RTPShareRewardCSV();
            mydata.Read("ShareReward_ID", out shareReward.ShareReward_ID);
            mydata.Read("ShareReward_Type", out shareReward.ShareReward_Type);
            mydata.Read("ShareReward_RewardID", out shareReward.ShareReward_RewardID);
            mydata.Read("ShareReward_Num", out shareReward.ShareReward_Num);
            mydata.Read("ShareRewardDefaultText", out shareReward.ShareRewardDefaultText);
            mydata.Read("ShareRewardText", out shareReward.ShareRewardText);
            // There is no duplicate check, so a repeated ShareReward_ID makes Dictionary.Add throw
            // ArgumentException and the rest of the file is not loaded.
            m_dayShareRewardDataMap.Add(shareReward.ShareReward_ID, shareReward);
            mydata.MoveNext();
        }
    }

    public RTPShareRewardCSV GetDayShareReward(int reward_ID)
    {
        if (m_dayShareRewardDataMap.ContainsKey(reward_ID))
        {
            return m_dayShareRewardDataMap[reward_ID];
        }
        return null;
    }

}
