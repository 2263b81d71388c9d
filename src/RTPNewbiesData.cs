/*
 * Loads newbie guide pages from a CSV file into a public map keyed by the title text, filled once
 * by the constructor through ReadCSV. Each page has content, a picture and three button types.
 * GetRTPNewbiesData finds a page by its exact title or returns null.
 */
using System.Collections.Generic;

public class RTPNewbiesData
{
    public Dictionary<string, RTPNewbiesCSV> m_RTPNewbiesDataMap = new Dictionary<string, RTPNewbiesCSV>();
    private UIAtlas mAtlas;

    public RTPNewbiesData(string fileName)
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
            RTPNewbiesCSV _RTPNewbiesCSV = new RTPNewbiesCSV();
            mydata.Read("title", out _RTPNewbiesCSV.title);
            mydata.Read("Content", out _RTPNewbiesCSV.Content);
            mydata.Read("Pic", out _RTPNewbiesCSV.Pic);
            mydata.Read("ButtonType1", out _RTPNewbiesCSV.ButtonType1);
            mydata.Read("ButtonType2", out _RTPNewbiesCSV.ButtonType2);
            mydata.Read("ButtonType3", out _RTPNewbiesCSV.ButtonType3);
            #region
            // Titles are compared with the default case-sensitive ordinal string comparer, so
            // titles that differ only in case are separate keys. An exact repeat is logged and
            // only the first page is kept.
            if (m_RTPNewbiesDataMap.ContainsKey( _RTPNewbiesCSV.title))
            {
                Logger.LogMessage("dulpucate key" + _RTPNewbiesCSV.title);
            }
            else
            {
                m_RTPNewbiesDataMap.Add(_RTPNewbiesCSV.title, _RTPNewbiesCSV);
            }
            #endregion
            mydata.MoveNext();
        }
    }

    public RTPNewbiesCSV GetRTPNewbiesData(string title)
    {
        if (m_RTPNewbiesDataMap.ContainsKey(title))
        {
            return m_RTPNewbiesDataMap[title];
        }
        return null;
    }
}
