/*
 * Loads news pages from a CSV file into a public map keyed by title. The constructor runs ReadCSV
 * once, and GetRTPNewsData returns a page by its exact title, or null.
 */
using System.Collections.Generic;

public class RTPNewsData
{
    public Dictionary<string, RTPNewsCSV> m_RTPNewsDataMap = new Dictionary<string, RTPNewsCSV>();
    private UIAtlas mAtlas;

    public RTPNewsData(string fileName)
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
        // Rows are read until IsLineEmpty reports true. MoveNext at the end of each pass is what
        // moves the cursor toward that row.
        while (!mydata.IsLineEmpty())
        {
            RTPNewsCSV _RTPNewsCSV = new RTPNewsCSV();
            mydata.Read("title", out _RTPNewsCSV.title);
            mydata.Read("Content", out _RTPNewsCSV.Content);
            mydata.Read("Pic", out _RTPNewsCSV.Pic);
            mydata.Read("ButtonType1", out _RTPNewsCSV.ButtonType1);
            mydata.Read("ButtonType2", out _RTPNewsCSV.ButtonType2);
            mydata.Read("ButtonType3", out _RTPNewsCSV.ButtonType3);
            #region
            // A repeated title is logged and the later page ignored, so the first row with that
            // title is the one GetRTPNewsData returns. Lookups are case-sensitive.
            if (m_RTPNewsDataMap.ContainsKey( _RTPNewsCSV.title))
            {
                Logger.LogMessage("dulpucate key" + _RTPNewsCSV.title);
            }
            else
            {
                m_RTPNewsDataMap.Add(_RTPNewsCSV.title, _RTPNewsCSV);
            }
            #endregion
            mydata.MoveNext();
        }
    }

    public RTPNewsCSV GetRTPNewsData(string title)
    {
        if (m_RTPNewsDataMap.ContainsKey(title))
        {
            return m_RTPNewsDataMap[title];
        }
        return null;
    }
}
