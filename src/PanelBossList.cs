using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The strong enemies: the ones being fought, then the defeated ones, one row each; a tap on a row
/// opens its detail. The list is asked for each time the panel opens.
/// </summary>
public class PanelBossList : MonoBehaviour
{
	public UIGrid gridEnemies;

	void OnEnable()
	{
		Main.gPlayer.GetRandomEnemyList();
	}

	public void UpdateBossData(uint uid, RTPRandomEnemy enemy)
	{
		SetupList();
	}

	public void SetupList()
	{
		GOButton.ClearRows(gridEnemies);
		List<RTPRandomEnemy> enemies = new List<RTPRandomEnemy>(Main.gPlayer.sProcessingEnemyMap.Values);
		enemies.AddRange(Main.gPlayer.sCompletedEnemyMap.Values);
		foreach (RTPRandomEnemy enemy in enemies)
			GOButton.AddRow(gridEnemies, "boss" + enemy.UID, EnemyLine(enemy), () => Main.gUIManager.panelBossDetail.InitWithData(enemy, true));
		gridEnemies.Reposition();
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
