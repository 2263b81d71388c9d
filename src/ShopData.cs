/*
 * Loads the shop table once at construction into a map keyed by each row's id and answers lookups
 * by id. ReadCSV starts the table at MoveFirst, copies the named columns of the current row into a
 * ShopCSV and adds it, then calls MoveNext until IsLineEmpty reports true. The getters return null
 * for string fields and 0 for numeric ones when the id is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopData
{
    private Dictionary<uint, ShopCSV> m_ShopCSVDataMap = new Dictionary<uint, ShopCSV>();

    public ShopData(string fileName)
    {
        ReadCSV(fileName);
    }

    public void  ReadCSV(string fileName)
    {
        DealWithCSV dealWithCSV = new DealWithCSV();
        // The table must exist and have a header line, since Read returns null otherwise and
        // MoveFirst is called on the result directly.
        MyDataTable dataTable = dealWithCSV.Read(fileName);
        dataTable.MoveFirst();
        while (dataTable.IsLineEmpty() == false)
        {
            ShopCSV temp = new ShopCSV();

            dataTable.Read("id", out temp.m_CSVIndex);
            dataTable.Read("chargeshop_page", out temp.m_chargeshop_page);
            dataTable.Read("type", out temp.m_type);
            dataTable.Read("icon_file", out temp.m_icon_file);
            dataTable.Read("name", out temp.m_name);
            dataTable.Read("desc", out temp.m_desc);
            dataTable.Read("attribute", out temp.m_attribute);
            dataTable.Read("price", out temp.m_price);


            // Add throws on a repeated id, so ids must be unique in the file; calling ReadCSV
            // again on the same instance also throws for any id already loaded.
            m_ShopCSVDataMap.Add(temp.m_CSVIndex, temp);
            dataTable.MoveNext();
        }
    }

    public string GetItemIcon(uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_icon_file;
        else
            return null;
    }

    public string GetItemName (uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_name;
        else
            return null;
    }

    public string GetItemDesc(uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_desc;
        else
            return null;
    }

    public string GetItemAttribute(uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_attribute;
        else
            return null;
    }

    public uint GetItemChargeshop_page(uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_chargeshop_page;
        else
            return 0;
    }

    public uint GetItemType(uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_type;
        else
            return 0;
    }

    /// <summary>
    /// A missing id and a stored price of 0 both return 0.
    /// </summary>
    public uint GetItemPrice(uint csvIndex)
    {
        if (m_ShopCSVDataMap.ContainsKey(csvIndex))
            return m_ShopCSVDataMap[csvIndex].m_price;
        else
            return 0;
    }
}
