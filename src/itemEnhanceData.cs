/*
 * Loads per-item-type enhancement values from a CSV, one row per type, each holding an attribute
 * type and ten values for levels 1 to 10. ReadCSV walks the rows with MoveFirst and MoveNext and
 * keys them by the type column, so a repeated type makes Add throw. GetAttriType and GetValue look
 * the type up and fall back to 0 when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class itemEnhanceData
{
    private Dictionary<ushort, itemEnhanceCSV> m_itemEnhanceDataMap = new Dictionary<ushort, itemEnhanceCSV>();

    public itemEnhanceData(string fileName)
    {
        ReadCSV(fileName);
    }

    public void ReadCSV(string fileName)
    {
        DealWithCSV dealWithCSV = new DealWithCSV();
        MyDataTable dataTable = dealWithCSV.Read(fileName);
        dataTable.MoveFirst();
        while (dataTable.IsLineEmpty() == false)
        {
            itemEnhanceCSV enhance = new itemEnhanceCSV();

            dataTable.Read("type", out enhance.m_Type);
            dataTable.Read("attri_type", out enhance.m_Attri_type);
            // Columns level_1 to level_10 map in order onto m_LV1 to m_LV10, and GetValue relies
            // on that pairing.
            dataTable.Read("level_1", out enhance.m_LV1);
            dataTable.Read("level_2", out enhance.m_LV2);
            dataTable.Read("level_3", out enhance.m_LV3);
            dataTable.Read("level_4", out enhance.m_LV4);
            dataTable.Read("level_5", out enhance.m_LV5);
            dataTable.Read("level_6", out enhance.m_LV6);
            dataTable.Read("level_7", out enhance.m_LV7);
            dataTable.Read("level_8", out enhance.m_LV8);
            dataTable.Read("level_9", out enhance.m_LV9);
            dataTable.Read("level_10", out enhance.m_LV10);
            m_itemEnhanceDataMap.Add(enhance.m_Type, enhance);
            dataTable.MoveNext();
        }
    }

    /// <summary>
    /// Returns the attri_type column for the type, or 0 when the type was never loaded.
    /// </summary>
    public ushort GetAttriType(ushort itemType)
    {
        if (m_itemEnhanceDataMap.ContainsKey(itemType))
            return m_itemEnhanceDataMap[itemType].m_Attri_type;
        else
            return 0;
    }

    /// <summary>
    /// The level selects which of the ten stored fields to return; for example, GetValue(t, 7)
    /// returns row t's level_7 value if type t was loaded. A level of 0 or above 10 matches no case
    /// and returns 0 without any lookup, as does any level when the type is unknown, so a stored 0
    /// and a miss look the same.
    /// </summary>
    public ushort GetValue(ushort itemType, ushort level)
    {
        switch (level)
        {
            case 10:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV10;
                    // Breaking out on an unknown type reaches the shared return 0 below the
                    // switch.
                    break;
                }
            case 9:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV9;
                    break;
                }
            case 8:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV8;
                    break;
                }
            case 7:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV7;
                    break;
                }
            case 6:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV6;
                    break;
                }
            case 5:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV5;
                    break;
                }
            case 4:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV4;
                    break;
                }
            case 3:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV3;
                    break;
                }
            case 2:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV2;
                    break;
                }
            case 1:
                {
                    if (m_itemEnhanceDataMap.ContainsKey(itemType))
                        return m_itemEnhanceDataMap[itemType].m_LV1;
                    break;
                }
        }
        return 0;
    }
}
