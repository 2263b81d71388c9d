/*
 * Turns a named CSV text asset into a MyDataTable. Read first looks in the downloaded asset
 * bundles held on Main and falls back to Resources under "CSV/". It then takes the first line as
 * column names and each later line as a row of strings built by CreateDataRow. Every line has its
 * double quotes removed and is split on commas only, so a quoted value that contains a comma still
 * splits into two fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class DealWithCSV
{
    public DealWithCSV()
    {

    }

    private char[] FormatSplit
    {
        get
        {
            return new char[] { ','};
        }
    }

    public MyDataTable Read(string csvFile)
    {
        TextAsset csvFileAsset = null;
        if (Main.csvAB && Main.DownloadCSVFinish)
        {
            AssetBundle csvBundle = null;
            // Scans from the last bundle to the first and stops at the first one that contains the
            // name, so when two bundles hold the same file, the later one in the list wins.
            for (int i = Main.csvBundles.Count - 1; i >= 0; i--)
            {
                if(!Main.csvBundles[i].Contains(csvFile))
                    continue;
                csvBundle = Main.csvBundles[i];
                break;
            }
            if (csvBundle != null)
                csvFileAsset = csvBundle.Load(csvFile) as TextAsset;
        }
        // Reached both when bundles are not in use and when no bundle holds the file.
        if (csvFileAsset == null)
        {
            csvFileAsset = Resources.Load("CSV/" + csvFile) as TextAsset;         
        }

        if (csvFileAsset == null)
            return null;

        StringReader sr = new StringReader(csvFileAsset.text);

        MyDataTable dataTable;

        string inputLine = string.Empty;
        string targetStr = string.Empty;

        inputLine = sr.ReadLine();        //Read First Line

        if (inputLine != null)
        {
            targetStr = inputLine.Replace("\"", string.Empty);
            string[] columnNames = targetStr.Split(FormatSplit);
            dataTable = new MyDataTable(columnNames);
        }
        else //Nothing to Read
        {
            return null;
        }

        inputLine = sr.ReadLine();        //Read Next Line

        while (inputLine != null)
        {
            targetStr = inputLine.Replace("\"", string.Empty);
            CreateDataRow(ref dataTable, targetStr);
            inputLine = sr.ReadLine();
        }
        return dataTable;
    }

    
    private bool CreateDataRow(ref MyDataTable dataTable, string lineData)
    {
        List<string> dataRowList = new List<string>();
        string[] dataStrArr = lineData.Split(FormatSplit);

        if (dataStrArr.Length == 0)
            return false;

        for (int i = 0; i < dataStrArr.Length; i++)
        {
            dataRowList.Add(dataStrArr[i]);
        }

        dataTable.m_DataRows.Add(dataRowList);

        return true;
    }
}
