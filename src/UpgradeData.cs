/*
 * Loads a level-to-chance table from a CSV with one entry per level, and GetChance returns the
 * chance for a level or 0 when the level is not listed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeData
{
    private Dictionary<ushort, UpgradeCSV> m_UpgradeDataMap = new Dictionary<ushort, UpgradeCSV>();

    public UpgradeData(string fileName)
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
            UpgradeCSV upgrade = new UpgradeCSV();

            dataTable.Read("level", out upgrade.m_LV);
            dataTable.Read("chance", out upgrade.m_Chance);
            // Add throws if a level appears twice in the file.
            m_UpgradeDataMap.Add(upgrade.m_LV, upgrade);
            dataTable.MoveNext();
        }
    }

    public ushort GetChance(ushort level)
    {
        if (m_UpgradeDataMap.ContainsKey(level))
            return m_UpgradeDataMap[level].m_Chance;
        else
            return 0;
    }
}
