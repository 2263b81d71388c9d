/*
 * Loads random enemy rows from a CSV file into a private map keyed by Renemy_id, filled once by
 * the constructor through ReadCSV. Each row keeps only a name, the id from the Renemy_Partner0_ID
 * column and a total time. GetRTPRandomEnemyData returns the row for an id, or null.
 */
using System.Collections.Generic;

public class RTPRandomEnemyData
    {
        private Dictionary<uint, RTPRandomEnemyCSV> m_RTPRandomEnemyDataMap = new Dictionary<uint, RTPRandomEnemyCSV>();
        private UIAtlas mAtlas;

        public RTPRandomEnemyData(string fileName)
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
                RTPRandomEnemyCSV randomEnemy = new RTPRandomEnemyCSV();
                mydata.Read("Renemy_id", out randomEnemy.random_enemy_id);
                mydata.Read("Renemy_Name", out randomEnemy.random_enemy_name);
                // The Renemy_Partner0_ID column fills random_enemy_main_char_id. The column and
                // field names differ, so this line must change if either one is renamed.
                mydata.Read("Renemy_Partner0_ID", out randomEnemy.random_enemy_main_char_id);
                mydata.Read("Renemy_TotalTime", out randomEnemy.random_enemy_total_time);
                #region

                // A repeated id is logged and the later row dropped, so the first row read is the
                // one returned.
                if (m_RTPRandomEnemyDataMap.ContainsKey(randomEnemy.random_enemy_id))
                {
                    Logger.LogMessage("dulpucate key" + randomEnemy.random_enemy_id.ToString());
                }
                else
                {

                    m_RTPRandomEnemyDataMap.Add(randomEnemy.random_enemy_id, randomEnemy);
                }
                #endregion

                mydata.MoveNext();

            }
        }


        public RTPRandomEnemyCSV GetRTPRandomEnemyData(uint random_enemy_id)
        {
            if (m_RTPRandomEnemyDataMap.ContainsKey(random_enemy_id))
            {
                return m_RTPRandomEnemyDataMap[random_enemy_id];
            }
            return null;
        }
    }
