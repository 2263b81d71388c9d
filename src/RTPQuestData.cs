/*
 * Loads quest rows from a CSV file and splits them by type into two private maps keyed by
 * Quest_Id. Rows whose Quest_Type is 3 go to the guild quest map and all others go to the main
 * quest map. The constructor runs ReadCSV once. The getters return a single quest by id from
 * either map, the whole guild list, or the main quests of one chapter, giving null or an empty
 * list when nothing matches.
 */
using System;
using System.Collections.Generic;

public class RTPQuestData
{
        Dictionary<uint, RTPQuestCSV> m_questDataMap = new Dictionary<uint, RTPQuestCSV>();
        Dictionary<uint, RTPQuestCSV> m_guildQuestDataMap = new Dictionary<uint, RTPQuestCSV>();
        private UIAtlas mAtlas;

        public RTPQuestData(string fileName)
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
                RTPQuestCSV Quest = new RTPQuestCSV();
                mydata.Read("Quest_Id", out Quest.Quest_Id);
                mydata.Read("Quest_Type", out Quest.Quest_Type);
                mydata.Read("Chapter_ID", out Quest.Chapter_ID);
                mydata.Read("Quest_Name", out Quest.Quest_Name);
                mydata.Read("Quest_Level", out Quest.Quest_Level);
                mydata.Read("Quest_ActionPointA", out Quest.Quest_ActionPointA);
                mydata.Read("Quest_CDTime", out Quest.Quest_CDTime);
                mydata.Read("Quest_Process", out Quest.Quest_Process);
                // The prerequisite cell is read as text because it may list several quest ids
                // separated by '|'. For example, "12|15" adds 12 and 15, and "12||15" gives the
                // same two because empty pieces are dropped.
                string Quest_PreQuest;
                mydata.Read("Quest_PreQuest", out Quest_PreQuest);
                // An empty cell gives no prerequisites.
                string[] preQuestIds = Quest_PreQuest.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in preQuestIds)
                {
                    // Convert.ToUInt32 throws on a non-numeric or negative part, so every piece
                    // must parse.
                    Quest.Quest_PreQuest.Add(Convert.ToUInt32(s));
                }
                mydata.Read("Quest_Target_Type", out Quest.Quest_Target_Type);
                mydata.Read("Quest_Target_id", out Quest.Quest_Target_id);
                mydata.Read("Quest_ValueReward_money", out Quest.Quest_ValueReward_money);
                mydata.Read("Quest_ValueReward_EXP", out Quest.Quest_ValueReward_EXP);
                mydata.Read("Quest_ValueReward_GuildEXP", out Quest.Quest_ValueReward_GuildEXP);
                mydata.Read("Quest_Reward_Type", out Quest.Quest_Reward_Type);
                mydata.Read("Quest_Reward_id", out Quest.Quest_Reward_id);
                mydata.Read("Quest_Enemy_id", out Quest.Quest_Enemy_id);
                mydata.Read("Quest_Description", out Quest.Quest_Description);

                // Each map uses Add, so a repeated Quest_Id within the same map throws
                // ArgumentException and stops the load. An id used once as type 3 and once as
                // another type lands in both maps.
                if (Quest.Quest_Type == 3u)
                {
                    m_guildQuestDataMap.Add(Quest.Quest_Id, Quest);
                }
                else
                {
                    m_questDataMap.Add(Quest.Quest_Id, Quest);
                }
                mydata.MoveNext();

            }
        }
        /// <summary>
        /// Builds a new list on each call, so adding or removing list items does not change the
        /// map, though the quest objects themselves are shared. Order follows dictionary
        /// enumeration, which is not guaranteed to follow id or file order.
        /// </summary>
        public List<RTPQuestCSV> GetGuildQuestList()
        {
            List<RTPQuestCSV> questvalue = new List<RTPQuestCSV>();
            foreach (System.Collections.Generic.KeyValuePair<uint, RTPQuestCSV> pair in m_guildQuestDataMap)
            {
                questvalue.Add(pair.Value);
            }
            return questvalue;
        }

        public RTPQuestCSV GetGuildQuestInfo(uint Quest_Id)
        {
            if (m_guildQuestDataMap.ContainsKey(Quest_Id))
            {
                return m_guildQuestDataMap[Quest_Id];
            }
            return null;
        }

        public RTPQuestCSV GetQuestInfo(uint Quest_Id)
        {
            if (m_questDataMap.ContainsKey(Quest_Id))
            {
                return m_questDataMap[Quest_Id];
            }
            return null;
        }

        /// <summary>
        /// Scans every main quest and keeps those whose Chapter_ID matches. Guild quests are never
        /// included, and an unknown chapter gives an empty list rather than null.
        /// </summary>
        public List<RTPQuestCSV> GetQuestInfoList(uint chapterID)
        {
            List<RTPQuestCSV> questvalue = new List<RTPQuestCSV>();
            foreach (System.Collections.Generic.KeyValuePair<uint, RTPQuestCSV> pair in m_questDataMap)
            {
                if (pair.Value.Chapter_ID == chapterID)
                {
                    questvalue.Add(pair.Value);
                }

            }
            return questvalue;
        }

    }
