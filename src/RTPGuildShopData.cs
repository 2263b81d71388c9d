/*
 * Loads guild shop entries from a CSV file into a public map keyed by the guildshop_ListID column,
 * filled once by the constructor through ReadCSV. Each row gives a product, name, status,
 * description, price, level requirement, cooldown hours and icon id. GetRTPGuildShopData returns
 * the entry for an id, or null.
 */
using System.Collections.Generic;

public class RTPGuildShopData
{
    public Dictionary<uint, RTPGuildShopCSV> m_RTPGuildShopDataMap = new Dictionary<uint, RTPGuildShopCSV>();
    private UIAtlas mAtlas;

    public RTPGuildShopData(string fileName)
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
            RTPGuildShopCSV _RTPGuildShopCSV = new RTPGuildShopCSV();
            // The list id, not the product id, is the map key, so two rows may share a product as
            // long as their list ids differ.
            mydata.Read("guildshop_ListID", out _RTPGuildShopCSV.item_id);
            mydata.Read("guildshop_ProductID", out _RTPGuildShopCSV.product_id);
            mydata.Read("guildshop_Name", out _RTPGuildShopCSV.item_name);
            mydata.Read("guildshop_Status", out _RTPGuildShopCSV.item_status);
            mydata.Read("guildshop_Description", out _RTPGuildShopCSV.item_desc);
            mydata.Read("guildshop_BuyConPrice", out _RTPGuildShopCSV.item_price);
            mydata.Read("guildshop_CropsLV", out _RTPGuildShopCSV.item_cropsLv);
            mydata.Read("guildshop_CDHour", out _RTPGuildShopCSV.item_CDHour);
            mydata.Read("item_icon_id", out _RTPGuildShopCSV.item_iconID);

            #region
            // A repeated list id is logged and the later row dropped, so the first row with that
            // id wins and loading carries on.
            if (m_RTPGuildShopDataMap.ContainsKey(_RTPGuildShopCSV.item_id))
            {
                Logger.LogMessage("dulpucate key" + _RTPGuildShopCSV.item_id.ToString());
            }
            else
            {
                m_RTPGuildShopDataMap.Add(_RTPGuildShopCSV.item_id, _RTPGuildShopCSV);
            }
            #endregion
            mydata.MoveNext();
        }
    }

    public RTPGuildShopCSV GetRTPGuildShopData(uint item_id)
    {
        if (m_RTPGuildShopDataMap.ContainsKey(item_id))
        {
            return m_RTPGuildShopDataMap[item_id];
        }
        return null;
    }
}
