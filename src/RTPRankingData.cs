/*
 * Loads ranking definitions from a CSV file into a private list kept in file order, each holding a
 * name, a type and a score type. The constructor runs ReadCSV once, and callers walk the list by
 * index with RankingCount and GetRanking.
 */
using System;
using System.Collections.Generic;

public class RTPRankingData
{
        private List<RTPRankingCSV> m_rankingData = new List<RTPRankingCSV>();
        private UIAtlas mAtlas;

        public RTPRankingData(string fileName)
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
                RTPRankingCSV rd = new RTPRankingCSV();
                mydata.Read("ranking_Name", out rd.ranking_name);
                mydata.Read("ranking_Type", out rd.ranking_type);
                mydata.Read("ranking_ScoreType", out rd.ranking_scoreType);
                // No key is used, so repeated rows are all kept and the index is the row's
                // position in the file, starting at 0.
                m_rankingData.Add(rd);
                mydata.MoveNext();

            }
        }


        public RTPRankingCSV GetRanking(int index)
        {
            // Out-of-range indices, including negatives and Count itself, return null instead of
            // throwing. With three rows, index 3 gives null.
            if (index <0 || index >= m_rankingData.Count)
            {
                return null;
            }
            return m_rankingData[index];
        }


        public int RankingCount()
        {
            return m_rankingData.Count;
        }

    }
