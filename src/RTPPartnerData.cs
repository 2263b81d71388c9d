/*
 * Loads partner character rows from a CSV file into two maps in one pass. One map is keyed by
 * Char_id and holds every distinct id. The other is keyed by Char_DisPlayID and holds a single
 * representative row for each display id. The constructor runs ReadCSV once. GetRTPPartnerData
 * looks a row up by Char_id and returns null if it is absent, and GetRTPPartnerDataCount counts
 * display ids, not rows.
 */
using System.Collections.Generic;

public class RTPPartnerData
{
    public Dictionary<uint, RTPPartnerCSV> m_RTPPartnerDataMap = new Dictionary<uint, RTPPartnerCSV>();
    /// <summary>
    /// Holds, for each display id, the row with the smallest Char_ReinNum seen so far, so rows that
    /// share a display id count as one entry.
    /// </summary>
    public Dictionary<string, RTPPartnerCSV> m_RTPPartnerDataDisplayMap = new Dictionary<string, RTPPartnerCSV>();
    private UIAtlas mAtlas;

    public RTPPartnerData(string fileName)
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
            RTPPartnerCSV _RTPPartnerCSV = new RTPPartnerCSV();
            mydata.Read("Char_id", out _RTPPartnerCSV.Char_id);
            // Rows with the same value here collapse into one entry of the display map.
            mydata.Read("Char_DisPlayID", out _RTPPartnerCSV.Char_Display_id);
            mydata.Read("Char_Name", out _RTPPartnerCSV.Char_Name);
            mydata.Read("Char_NickName", out _RTPPartnerCSV.Char_NickName);
            mydata.Read("Char_Description", out _RTPPartnerCSV.Char_Description);
            mydata.Read("Char_Rare", out _RTPPartnerCSV.Char_Rare);
            mydata.Read("Char_ReinNum", out _RTPPartnerCSV.Char_ReinNum);
            mydata.Read("Char_MaxLV", out _RTPPartnerCSV.Char_MaxLV);
            mydata.Read("Char_Type", out _RTPPartnerCSV.Char_Type);
            mydata.Read("Char_PicID", out _RTPPartnerCSV.Char_PicID);
            mydata.Read("Char_DisPlayPicID", out _RTPPartnerCSV.Char_DisplayPicID);
            mydata.Read("Char_Sex", out _RTPPartnerCSV.Char_Sex);
            mydata.Read("Char_Class1", out _RTPPartnerCSV.Char_Class1);
            mydata.Read("Char_Class2", out _RTPPartnerCSV.Char_Class2);
            mydata.Read("Char_Country", out _RTPPartnerCSV.Char_Country);
            mydata.Read("Char_Arms", out _RTPPartnerCSV.Char_Arms);
            mydata.Read("Char_StSTR", out _RTPPartnerCSV.Char_StSTR);
            mydata.Read("Char_StINT", out _RTPPartnerCSV.Char_StINT);
            mydata.Read("Char_StHP", out _RTPPartnerCSV.Char_StHP);
            mydata.Read("Char_UPSTR", out _RTPPartnerCSV.Char_UpSTR);
            mydata.Read("Char_UPINT", out _RTPPartnerCSV.Char_UpINT);
            mydata.Read("Char_UPHP", out _RTPPartnerCSV.Char_UpHP);

            mydata.Read("Char_skill1ID", out _RTPPartnerCSV.Char_skill1ID);
            mydata.Read("Char_skill2ID", out _RTPPartnerCSV.Char_skill2ID);
            mydata.Read("Char_skill3ID", out _RTPPartnerCSV.Char_skill3ID);
            mydata.Read("Char_skill4ID", out _RTPPartnerCSV.Char_skill4ID);
            mydata.Read("Char_skill5ID", out _RTPPartnerCSV.Char_skill5ID);
            mydata.Read("Char_TalkStWar", out _RTPPartnerCSV.Char_TalkStWar);

            mydata.Read("Char_TalkASingled", out _RTPPartnerCSV.Char_TalkASingled);
            mydata.Read("Char_TalkBSingled", out _RTPPartnerCSV.Char_TalkBSingled);
            mydata.Read("Char_TalkWinSingled", out _RTPPartnerCSV.Char_TalkWinSingled);
            mydata.Read("Char_TalkWinWar", out _RTPPartnerCSV.Char_TalkWinWar);
            mydata.Read("Char_ExpBonus", out _RTPPartnerCSV.Char_ExpBonus);
            mydata.Read("Char_TalkLoseWar", out _RTPPartnerCSV.Char_TalkLoseWar);
            mydata.Read("Char_SellMprice", out _RTPPartnerCSV.Char_SellMprice);
            mydata.Read("Char_Reincarnation", out _RTPPartnerCSV.Char_Reincarnation_id);
            mydata.Read("Char_AwakeID", out _RTPPartnerCSV.Char_Awake_id);
            #region
            // A repeated Char_id is logged and kept out of the id map, but the row still goes
            // through the display-id step below.
            if (m_RTPPartnerDataMap.ContainsKey(_RTPPartnerCSV.Char_id))
            {
                Logger.LogMessage("dulpucate key" + _RTPPartnerCSV.Char_id.ToString());
            }
            else
            {
                m_RTPPartnerDataMap.Add(_RTPPartnerCSV.Char_id, _RTPPartnerCSV);
            }

            // Only a strictly smaller Char_ReinNum replaces the stored row, so on a tie the first
            // row stays. For example, rows with one display id and ReinNum 2, then 0, then 0 leave
            // the second row stored.
            if (m_RTPPartnerDataDisplayMap.ContainsKey(_RTPPartnerCSV.Char_Display_id))
            {
                RTPPartnerCSV displayedPartner = m_RTPPartnerDataDisplayMap[_RTPPartnerCSV.Char_Display_id];
                if (displayedPartner.Char_ReinNum > _RTPPartnerCSV.Char_ReinNum)
                {
                    m_RTPPartnerDataDisplayMap[_RTPPartnerCSV.Char_Display_id] = _RTPPartnerCSV;
                }
            }
            else
            {
                m_RTPPartnerDataDisplayMap[_RTPPartnerCSV.Char_Display_id] = _RTPPartnerCSV;
            }
            #endregion
            mydata.MoveNext();
        }
    }

    /// <summary>
    /// Only the Char_id map is searched, so every row with a distinct id is reachable here,
    /// including rows that lost the display-id comparison.
    /// </summary>
    public RTPPartnerCSV GetRTPPartnerData(uint partner_id)
    {
        if (m_RTPPartnerDataMap.ContainsKey(partner_id))
        {
            return m_RTPPartnerDataMap[partner_id];
        }
        return null;
    }

    /// <summary>
    /// Counts distinct display ids: three rows sharing one display id add 1, so this can be smaller
    /// than the id map's count.
    /// </summary>
    public int GetRTPPartnerDataCount()
    {
        return m_RTPPartnerDataDisplayMap.Count;
    }
}
