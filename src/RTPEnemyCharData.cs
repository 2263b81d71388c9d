/*
 * Loads an enemy CSV into a private map when the table is built; the only way to read it is
 * GetRTPEnemyCharData, which gives null for an unknown id.
 */
using System.Collections.Generic;

/// <summary>
/// Enemy character table keyed by enemy_id.
/// </summary>
public class RTPEnemyCharData
{
	private Dictionary<uint, RTPEnemyCharCSV> m_RTPEnemyCharDataMap = new Dictionary<uint, RTPEnemyCharCSV>();

	public RTPEnemyCharData(string fileName)
	{
		ReadCSV(fileName);
	}

	public void ReadCSV(string fileName)
	{
		DealWithCSV csvDealWithCSV = new DealWithCSV();
		MyDataTable mydata = csvDealWithCSV.Read(fileName);
		mydata.MoveFirst();
		while (!mydata.IsLineEmpty())
		{
			RTPEnemyCharCSV _RTPEnemyCharCSV = new RTPEnemyCharCSV();
			// The id is read first because it is the map key that the duplicate check below uses.
			mydata.Read("enemy_id", out _RTPEnemyCharCSV.enemy_id);
			mydata.Read("enemy_Name", out _RTPEnemyCharCSV.enemy_Name);
			mydata.Read("enemy_Pic", out _RTPEnemyCharCSV.enemy_Pic);
			mydata.Read("enemy_Arms", out _RTPEnemyCharCSV.enemy_Arms);

			// A repeated enemy id is logged and the first row is kept.
			if (m_RTPEnemyCharDataMap.ContainsKey(_RTPEnemyCharCSV.enemy_id))
			{
				Logger.LogMessage("dulpucate key" + _RTPEnemyCharCSV.enemy_id.ToString());
			}
			else
			{
				m_RTPEnemyCharDataMap.Add(_RTPEnemyCharCSV.enemy_id, _RTPEnemyCharCSV);
			}
			mydata.MoveNext();
		}
	}

	public RTPEnemyCharCSV GetRTPEnemyCharData(uint enemy_id)
	{
		if (m_RTPEnemyCharDataMap.ContainsKey(enemy_id))
		{
			return m_RTPEnemyCharDataMap[enemy_id];
		}
		return null;
	}
}
