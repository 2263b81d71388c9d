/*
 * Loads key-message pairs from a CSV into a map and returns messages by key. Each "[newline]"
 * marker becomes a line break, so "A[newline]B" is stored as "A", a newline, then "B".
 */
using UnityEngine;
using System.Collections.Generic;

public class StringTableData
{
    private Dictionary<string, StringTableCSV> m_StringTableDataMap = new Dictionary<string, StringTableCSV>();

    public StringTableData(string fileName)
    {
        ReadCSV(fileName);
    }

    public void ReadCSV(string fileName)
    {
        DealWithCSV dealWithCSV = new DealWithCSV();
        MyDataTable dataTable = dealWithCSV.Read(fileName);
        Logger.LogMessage("TableCSV = " + dataTable.RowsCount.ToString());
        dataTable.MoveFirst();
        while (dataTable.IsLineEmpty() == false)
        {
            StringTableCSV entry = new StringTableCSV();

            string strKey = string.Empty;
            string strContent = string.Empty;
            dataTable.Read("MSG_KEY",out strKey);
            dataTable.Read("MSG_CONTENT",out strContent);
            entry.m_Key = strKey;
            // A null content becomes an empty string, so Get returns null only for unknown keys.
            entry.m_Message = strContent != null ? strContent.Replace("[newline]", "\n") : string.Empty;
            m_StringTableDataMap.Add(entry.m_Key, entry);
            dataTable.MoveNext();
        }
    }

    public string Get(string key)
    {
        // A null key throws here; a repeated MSG_KEY would already have thrown on Add while
        // loading.
        if (m_StringTableDataMap.ContainsKey(key.ToString()))
        {
            return m_StringTableDataMap[key].m_Message;
        }
        return null;
    }

}
