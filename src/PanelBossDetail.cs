using UnityEngine;
using Dradenia.Network;

/// <summary>
/// One strong enemy: its line (name, level, HP, finder) and who hit it how hard. Its attack button
/// fights it; its help button opens the helpers to fight it with.
/// </summary>
public class PanelBossDetail : MonoBehaviour
{
	public RTPRandomEnemy data;
	public UILabel labelEnemy;
	public UILabel labelHitList;

	public void UpdateData(RTPRandomEnemy enemy)
	{
		if (data != null && enemy.UID == data.UID)
		{
			data = enemy;
			labelEnemy.text = PanelBossList.EnemyLine(enemy);
		}
	}

	// Redraws the enemy; with requestHits also asks the server for the hit list (after a battle).
	public void Refresh(bool requestHits)
	{
		labelEnemy.text = PanelBossList.EnemyLine(data);
		if (requestHits)
			Main.gPlayer.GetRandomEnemyDetail(data.UID);
	}

	public void InitWithData(RTPRandomEnemy enemy, bool requestHits)
	{
		data = enemy;
		labelHitList.text = string.Empty;
		gameObject.SetActive(true);
		Refresh(requestHits);
	}

	public void SetupHitList(uint randomEnemyUID, NetGroup records)
	{
		if (data == null || data.UID != randomEnemyUID)
			return;
		string lines = string.Empty;
		for (int i = 0; i < records.GetCount(); ++i)
		{
			RTPRandomEnemyRecord record = (RTPRandomEnemyRecord)records.GetChild(i);
			lines += (i > 0 ? "\n" : string.Empty) + string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_BOSS_HIT_LINE"), record.nickName, record.damageOutput, record.attackCount);
		}
		labelHitList.text = lines;
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}

	// The attack button's message.
	public void Attack()
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.DoAttackRandomEnemy(data.UID);
	}

	// The help button's message.
	public void Help()
	{
		Main.gUIManager.panelBossHelpGO.SetActive(true);
		Main.gPlayer.GetHelper();
	}
}
