/*
 * Reads and writes comma-separated tables as UTF-16 text files named after the table, under the
 * platform's persistent data folder. Write puts the column line out twice before the rows, and
 * Read skips the first line and takes the second as column names, so a file written here reads
 * back with the same columns and rows. Read strips double quotes and splits on commas, while Write
 * joins with commas, so a value containing a comma comes back as two fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO ;
using System.Text;

public class DealWithLocal
{
    public DealWithLocal()
    {

    }

    private char[] FormatSplit
    {
        get
        {
            return new char[] { ','};
        }
    }
    
    private string GetFilePath(string fileName)
    {
        // Returns null for an empty name so that Read and Write can stop early; for "save" the
        // result is the local data path plus "save.txt".
        if(string.IsNullOrEmpty(DiversePlatformPath.GetLocalDataPath()) || string.IsNullOrEmpty(fileName))
        {
            return null ;    
        }
        return DiversePlatformPath.GetLocalDataPath() + fileName + ".txt" ;   
    }
    
    public MyDataTable Read(string fileName)
    {
        Debug.Log("Deal With Local Read Table " + fileName) ;   
        string path = GetFilePath(fileName) ;
        if(path == null)
        {
            return null ;
        }
        FileInfo fileInfo = new FileInfo(path);
        if (fileInfo == null || !fileInfo.Exists)
        {
            return null ;
        }

        StreamReader sr = new StreamReader(path, System.Text.Encoding.Unicode);
        MyDataTable dataTable;
        
        string inputLine = string.Empty;
        string targetStr = string.Empty;

        // The first line is discarded because Write emits the column line twice, so a file with
        // only one line yields null.
        inputLine = sr.ReadLine();        //Read First Line
        inputLine = sr.ReadLine();        //Second line
        
        if (inputLine != null)
        {
            targetStr = inputLine.Replace("\"", string.Empty) ;
            string[] columnNames = targetStr.Split(FormatSplit);
            dataTable = new MyDataTable(columnNames);
        } 
        else //Nothing to Read
        {
            sr.Close();
            return null;
        }
            
        inputLine = sr.ReadLine();        //Read Next Line
        while (inputLine != null)
        {
            targetStr = inputLine.Replace("\"", string.Empty);        
            CreateDataRow(ref dataTable, targetStr);
            inputLine = sr.ReadLine();
        }
        sr.Close();
            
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
        dataTable.m_DataRows.Add(dataRowList) ;

        return true;
    }

    public bool Write(string fileName, MyDataTable dataTable)
    {
        string path = GetFilePath(fileName);
        if(path == null)
        {
            return false ;   
        }

        FileStream fs ;
        if (!File.Exists(path))
        {
            fs = new FileStream(path, FileMode.Create) ;
        }
        else
        {
            fs = new FileStream(path, FileMode.Truncate) ;  
        }
        
        // The file has already been created or truncated above, so returning false here leaves an
        // empty file at the path.
        if(dataTable == null || dataTable.m_ColumnsName.Count ==0)
        {
            fs.Close();
            return false ;   
        }

        StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Unicode);

        string columStr = string.Empty ;

        columStr = CreateCSVColumns(dataTable) ;
        sw.WriteLine(columStr) ;
        sw.WriteLine(columStr) ;
        foreach(List<string> dataRow in dataTable.m_DataRows)
        {
            columStr = CreateCSVRow(dataRow) ;
            sw.WriteLine(columStr) ;
        }
        
        sw.Flush();
        sw.Close();
        
        return true ;
     }

    private string CreateCSVColumns(MyDataTable dataTable)
    {
        string csvColumStr = string.Empty ;
        
        // For columns id and name this builds "id,name," and then the trailing separator is cut to
        // give "id,name".
        for (int j = 0; j < dataTable.m_ColumnsName.Count; j++)
        {
            csvColumStr += string.Format("{0}{1}", dataTable.m_ColumnsName[j], FormatSplit[0].ToString());
        }
        
        // Only the separator after the last field is dropped, so empty final fields keep theirs.
        csvColumStr = csvColumStr.Substring(0, System.Math.Max(0, csvColumStr.Length - 1));
        
        return csvColumStr ;
    }

    private string CreateCSVRow(List<string> dataRow)
    {
        string csvRowStr = string.Empty ;

        for (int j = 0; j < dataRow.Count; j++)
        {
            csvRowStr += string.Format("{0}{1}", dataRow[j], FormatSplit[0].ToString());
        }
        
        // Max keeps the length at zero for an empty row, which is written as an empty line and
        // read back as a row with one empty field.
        csvRowStr = csvRowStr.Substring(0, System.Math.Max(0, csvRowStr.Length - 1));
        
        return csvRowStr ;
    }

}
