/*
 * Loads item definitions from a CSV file into a public map keyed by item_id and, in the same pass,
 * counts how many rows have an item type of 3 or less. The constructor runs ReadCSV once.
 * Afterwards GetRTPItemData looks items up by id and returns null when one is absent, while
 * GetRTPItemEquipmentTypeCount reports the count. Each row carries rarity, level cap, prices,
 * flags, base and per-level stats, an icon id and three pairs of function description and detail.
 */
using System.Collections.Generic;

public class RTPItemData
    {
        public Dictionary<uint, RTPItemCSV> m_RTPItemDataMap = new Dictionary<uint, RTPItemCSV>();
        private UIAtlas mAtlas;

        /// <summary>
        /// Number of rows read whose Item_type is at most 3. It is set only inside ReadCSV.
        /// </summary>
        int m_RTPItemEquipmentTypeCount = 0;

        public RTPItemData(string fileName)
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
            // Resetting first makes the count describe just the file being read, instead of adding
            // to a total from an earlier call.
            m_RTPItemEquipmentTypeCount = 0;
            DealWithCSV csvDealWithCSV = new DealWithCSV();
            MyDataTable mydata = csvDealWithCSV.Read(fileName);
            mydata.MoveFirst();
            while (!mydata.IsLineEmpty())
            {
                RTPItemCSV _RTPItemCSV = new RTPItemCSV();
                mydata.Read("item_id", out _RTPItemCSV.Item_id);
                mydata.Read("item_Name", out _RTPItemCSV.Name);
                mydata.Read("item_type", out _RTPItemCSV.Item_type);
                mydata.Read("item_Rare", out _RTPItemCSV.Item_rare);
                mydata.Read("item_ReinNum", out _RTPItemCSV.Item_ReinNum);

                mydata.Read("item_MaxLV", out _RTPItemCSV.Item_MaxLV);

                mydata.Read("item_Description", out _RTPItemCSV.Item_Description);
                mydata.Read("item_FunctionDesc", out _RTPItemCSV.Item_FunctionDesc);
                mydata.Read("item_BuyGprice", out _RTPItemCSV.Item_BuyGprice);
                mydata.Read("item_SellMprice", out _RTPItemCSV.Item_SellMprice);
                mydata.Read("item_Unique", out _RTPItemCSV.Item_Unique);
                mydata.Read("item_Consume", out _RTPItemCSV.Item_Consume);
                mydata.Read("item_QuestItem", out _RTPItemCSV.Item_QuestItem);
                mydata.Read("item_Steal", out _RTPItemCSV.Item_Steal);

                mydata.Read("item_ATK", out _RTPItemCSV.Item_ATK);
                mydata.Read("item_DEF", out _RTPItemCSV.Item_DEF);

                // The St columns land in Item_STR, Item_HP and Item_INT and the Up columns in the
                // Up fields. Column and field names differ here, so a renamed column must be
                // matched in these lines.
                mydata.Read("item_StSTR", out _RTPItemCSV.Item_STR);
                mydata.Read("item_StHP", out _RTPItemCSV.Item_HP);
                mydata.Read("item_StINT", out _RTPItemCSV.Item_INT);
                mydata.Read("item_UpSTR", out _RTPItemCSV.Item_UpSTR);
                mydata.Read("item_UpHP", out _RTPItemCSV.Item_UpHP);
                mydata.Read("item_UpINT", out _RTPItemCSV.Item_UpINT);

                mydata.Read("item_MP", out _RTPItemCSV.Item_MP);
                mydata.Read("item_icon_id", out _RTPItemCSV.Item_icon);

                mydata.Read("item_FunctionDes1", out _RTPItemCSV.item_FuncDesc1);
                mydata.Read("item_FunctionDetail1", out _RTPItemCSV.item_FuncDetail1);
                mydata.Read("item_FunctionDes2", out _RTPItemCSV.item_FuncDesc2);
                mydata.Read("item_FunctionDetail2", out _RTPItemCSV.item_FuncDetail2);
                mydata.Read("item_FunctionDes3", out _RTPItemCSV.item_FuncDesc3);
                mydata.Read("item_FunctionDetail3", out _RTPItemCSV.item_FuncDetail3);


                #region

                // A repeated item_id is logged and the later row kept out of the map, so the first
                // definition wins.
                if (m_RTPItemDataMap.ContainsKey(_RTPItemCSV.Item_id))
                {
                    Logger.LogMessage("dulpucate key" + _RTPItemCSV.Item_id.ToString());
                }
                else
                {
                    m_RTPItemDataMap.Add(_RTPItemCSV.Item_id, _RTPItemCSV);
                }
                

                // The count sits outside the duplicate check, so a row skipped as a duplicate is
                // still counted. Two rows with type 2 and the same id give a count of 2 but only
                // one map entry.
                if(_RTPItemCSV.Item_type <= 3)
                {
                    m_RTPItemEquipmentTypeCount++;
                }
                #endregion
                mydata.MoveNext();
            }
        }

        public RTPItemCSV GetRTPItemData(uint item_id)
        {
            if (m_RTPItemDataMap.ContainsKey(item_id))
            {
                return m_RTPItemDataMap[item_id];
            }
            return null;
        }

    public int GetRTPItemEquipmentTypeCount()
    {
        return m_RTPItemEquipmentTypeCount;
    }
    }
