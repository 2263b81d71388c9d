/*
 * Loads item fusion rows from a CSV file into a public map keyed by item_id, filled once by the
 * constructor through ReadCSV. Each row holds an id type, an icon, a column count, six fusion
 * slots, a name and a description. GetItemFusion returns the row for an id, or null.
 */
using System.Collections.Generic;

public class RTPItemFusionData
{
        public Dictionary<uint, RTPItemFusionCSV> m_itemFusionDataMap = new Dictionary<uint, RTPItemFusionCSV>();
        private UIAtlas mAtlas;

        public RTPItemFusionData(string fileName)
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
                RTPItemFusionCSV itemFusion = new RTPItemFusionCSV();
                mydata.Read("item_id", out itemFusion.item_id);
                mydata.Read("item_idtype", out itemFusion.item_idtype);
                mydata.Read("item_icon_id", out itemFusion.item_icon);
                mydata.Read("item_NumofColumn", out itemFusion.item_NumofColumn);

                // The six item_F columns fill item_F indices 0 to 5 in order, so item_F01 lands at
                // index 0.
                mydata.Read("item_F01", out itemFusion.item_F[0]);
                mydata.Read("item_F02", out itemFusion.item_F[1]);
                mydata.Read("item_F03", out itemFusion.item_F[2]);
                mydata.Read("item_F04", out itemFusion.item_F[3]);
                mydata.Read("item_F05", out itemFusion.item_F[4]);
                mydata.Read("item_F06", out itemFusion.item_F[5]);

                mydata.Read("item_Name", out itemFusion.item_Name);
                mydata.Read("item_Description", out itemFusion.item_Description);

                // No duplicate check is made here, so a second row with the same item_id makes
                // Dictionary.Add throw ArgumentException and the load ends at that row.
                m_itemFusionDataMap.Add(itemFusion.item_id, itemFusion);
                mydata.MoveNext();
            }
        }

        public RTPItemFusionCSV GetItemFusion(uint ItemFusion_ID)
        {
            if (m_itemFusionDataMap.ContainsKey(ItemFusion_ID))
            {
                return m_itemFusionDataMap[ItemFusion_ID];
            }
            return null;
        }
    }
