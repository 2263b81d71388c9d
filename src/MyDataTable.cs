using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// A CSV table: header names and rows of text cells, read row by row through a cursor.
/// Cells are looked up by header name, so column order in the file is free.
/// </summary>
public class MyDataTable
{
	public List<string> m_ColumnsName;
	public List<List<string>> m_DataRows = new List<List<string>>();

	private int m_CurrentRow = 0;

	public MyDataTable(string[] columnNames)
	{
		m_ColumnsName = new List<string>(columnNames);
	}

	public int RowsCount
	{
		get { return m_DataRows.Count; }
	}

	public void MoveFirst()
	{
		m_CurrentRow = 0;
	}

	public void MoveNext()
	{
		m_CurrentRow++;
	}

	/// <summary>
	/// True past the last row and on a blank row (every cell empty), which ends the loaders' loops.
	/// </summary>
	public bool IsLineEmpty()
	{
		if (m_CurrentRow < 0 || m_CurrentRow >= m_DataRows.Count)
			return true;
		foreach (string cell in m_DataRows[m_CurrentRow])
		{
			if (cell.Trim().Length > 0)
				return false;
		}
		return true;
	}

	/// <summary>
	/// The current row's cell under the named header; null when the column is missing or the row is shorter.
	/// </summary>
	private string GetCell(string column)
	{
		if (m_CurrentRow < 0 || m_CurrentRow >= m_DataRows.Count)
			return null;
		int index = m_ColumnsName.IndexOf(column);
		List<string> row = m_DataRows[m_CurrentRow];
		if (index < 0 || index >= row.Count)
			return null;
		return row[index];
	}

	public void Read(string column, out string value)
	{
		value = GetCell(column);
	}

	// Numbers: an empty, missing or unparsable cell gives 0.
	public void Read(string column, out uint value)
	{
		string cell = GetCell(column);
		if (cell == null || !uint.TryParse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			value = 0;
	}

	public void Read(string column, out int value)
	{
		string cell = GetCell(column);
		if (cell == null || !int.TryParse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			value = 0;
	}

	public void Read(string column, out ushort value)
	{
		string cell = GetCell(column);
		if (cell == null || !ushort.TryParse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			value = 0;
	}

	public void Read(string column, out byte value)
	{
		string cell = GetCell(column);
		if (cell == null || !byte.TryParse(cell.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			value = 0;
	}
}
