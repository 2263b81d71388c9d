using UnityEngine;

/// <summary>
/// Shown when the player finds a strong enemy: its name and level. A tap closes it.
/// </summary>
public class PanelStrongEnemyAnim : MonoBehaviour
{
	public UILabel labelEnemy;

	public void SetData(uint enemyID, uint level)
	{
		labelEnemy.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_STRONG_ENEMY"), PanelBossList.EnemyName(enemyID), level);
		gameObject.SetActive(true);
	}

	void OnClick()
	{
		gameObject.SetActive(false);
	}
}
