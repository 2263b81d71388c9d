using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strong enemies: the ones being fought, then the defeated ones, one line each. The list is
/// asked for when the panel first opens.
/// </summary>
public class PanelBossList : MonoBehaviour
{
	public UILabel labelList;

	void Start()
	{
		Main.gPlayer.GetRandomEnemyList();
	}

	public void UpdateBossData(uint uid, RTPRandomEnemy enemy)
	{
		SetupList();
	}

	public void SetupList()
	{
		List<string> lines = new List<string>();
		foreach (RTPRandomEnemy enemy in Main.gPlayer.sProcessingEnemyMap.Values)
			lines.Add(EnemyLine(enemy));
		foreach (RTPRandomEnemy enemy in Main.gPlayer.sCompletedEnemyMap.Values)
			lines.Add(EnemyLine(enemy));
		labelList.text = string.Join("\n", lines);
	}

	// "name Lv level  HP cur/max  (who found it)".
	public static string EnemyLine(RTPRandomEnemy enemy)
	{
		return string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_LINE"), EnemyName(enemy.enemyID), enemy.level, enemy.curHp, enemy.maxHp, enemy.nickName);
	}

	public static string EnemyName(uint enemyID)
	{
		RTPEnemyCharCSV data = Main.gGlobal.gCSVManager.m_rtpEnemyCharData.GetRTPEnemyCharData(enemyID);
		return data != null ? data.enemy_Name : enemyID.ToString();
	}
}
