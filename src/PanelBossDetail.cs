using UnityEngine;
using Dradenia.Network;

public class PanelBossDetail : MonoBehaviour
{
	public void UpdateData(RTPRandomEnemy enemy)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void Refresh(bool value)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void InitWithData(RTPRandomEnemy enemy, bool value)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void SetupHitList(uint randomEnemyUID, NetGroup records)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void HidePanel()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
