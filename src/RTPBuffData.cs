/*
 * Loads every row of a buff CSV file into a map when the table is built, so callers look a buff up
 * by id instead of scanning rows.
 */
using System.Collections.Generic;

/// <summary>
/// Battle buff table keyed by buff_id.
/// </summary>
public class RTPBuffData
{
	public Dictionary<int, RTPBuffCSV> m_RTPBuffDataMap = new Dictionary<int, RTPBuffCSV>();

	public RTPBuffData(string fileName)
	{
		ReadCSV(fileName);
	}

	/// <summary>
	/// A second call adds to the same map, so rows already loaded win over new rows with the same
	/// id.
	/// </summary>
	public void ReadCSV(string fileName)
	{
		DealWithCSV csvDealWithCSV = new DealWithCSV();
		MyDataTable mydata = csvDealWithCSV.Read(fileName);
		mydata.MoveFirst();
		while (!mydata.IsLineEmpty())
		{
			RTPBuffCSV _RTPBuffCSV = new RTPBuffCSV();
			mydata.Read("buff_id", out _RTPBuffCSV.buff_id);
			mydata.Read("buff_Effect_H", out _RTPBuffCSV.buff_Effect_H);

			// A repeated buff id is logged and the first row is kept.
			if (m_RTPBuffDataMap.ContainsKey(_RTPBuffCSV.buff_id))
			{
				Logger.LogMessage("dulpucate key" + _RTPBuffCSV.buff_id.ToString());
			}
			else
			{
				m_RTPBuffDataMap.Add(_RTPBuffCSV.buff_id, _RTPBuffCSV);
			}
			mydata.MoveNext();
		}
	}

	/// <summary>
	/// Gives null for an id that no row had, so callers must check the result.
	/// </summary>
	public RTPBuffCSV GetRTPBuffData(int buff_id)
	{
		if (m_RTPBuffDataMap.ContainsKey(buff_id))
		{
			return m_RTPBuffDataMap[buff_id];
		}
		return null;
	}
}
