/*
 * Loads story chapter rows from a CSV file into a public map keyed by Chapter_ID, filled once by
 * the constructor through ReadCSV. Besides the plain fields, each row has its start and end text
 * parsed into DateTime values. Its weekday number is turned into a DayOfWeek, with a flag saying
 * whether one was set. Getchapter returns a chapter by id, or null.
 */
using System;
using System.Collections.Generic;

public class RTPStoryChapterData
{
    public Dictionary<uint, RTPStoryChapterCSV> m_storyChapterDataMap = new Dictionary<uint, RTPStoryChapterCSV>();
    private UIAtlas mAtlas;

    public RTPStoryChapterData(string fileName)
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
            RTPStoryChapterCSV chapter = new RTPStoryChapterCSV();
            mydata.Read("Chapter_ID", out chapter.Chapter_ID);
            mydata.Read("Chapter_Type", out chapter.Chapter_Type);
            mydata.Read("Chapter_Name", out chapter.Chapter_Name);
            mydata.Read("Chapter_ReqMinLevel", out chapter.Chapter_ReqMinLevel);
            mydata.Read("Chapter_ReSetDay", out chapter.Chapter_ReSetDay);
            mydata.Read("Chapter_ReSetSkip", out chapter.Chapter_ReSetSkip);
            mydata.Read("Chapter_Reward_id", out chapter.Chapter_Reward_id);

            string start;
            string end;
            mydata.Read("Chapter_StartDay", out start);
            mydata.Read("Chapter_EndDay", out end);
            // DateTime.Parse uses the current culture and throws FormatException on empty or
            // unparsable text, so both date cells must hold a date or the load stops at this row.
            chapter.Chapter_StartDay = DateTime.Parse(start);
            chapter.Chapter_EndDay = DateTime.Parse(end);
            int tempWeekDay = 0;
            mydata.Read("Chapter_WeekDay", out tempWeekDay);
            // Zero means no weekday; any other number sets hasWeekDay and is mapped below.
            chapter.hasWeekDay = tempWeekDay != 0;
            if(chapter.hasWeekDay == true)
            {
                // Numbers 2 to 7 map to Tuesday through Sunday, and every other non-zero value
                // falls to Monday. So 7 gives Sunday, while 1, 8 or -1 all give Monday.
                switch (tempWeekDay)
                {
                    case 2:chapter.Chapter_WeekDay = DayOfWeek.Tuesday;break;
                    case 3: chapter.Chapter_WeekDay = DayOfWeek.Wednesday; break;
                    case 4: chapter.Chapter_WeekDay = DayOfWeek.Thursday; break;
                    case 5: chapter.Chapter_WeekDay = DayOfWeek.Friday; break;
                    case 6: chapter.Chapter_WeekDay = DayOfWeek.Saturday; break;
                    case 7: chapter.Chapter_WeekDay = DayOfWeek.Sunday; break;
                    default: chapter.Chapter_WeekDay = DayOfWeek.Monday; break;
                }
            }

            // A repeated Chapter_ID makes Add throw ArgumentException, which ends the load.
            m_storyChapterDataMap.Add(chapter.Chapter_ID, chapter);
            mydata.MoveNext();
        }
    }

    public RTPStoryChapterCSV Getchapter(uint Chapter_ID)
    {
        if (m_storyChapterDataMap.ContainsKey(Chapter_ID))
        {
            return m_storyChapterDataMap[Chapter_ID];
        }
        return null;
    }
}
