using UnityEngine;

public class PanelBossList : MonoBehaviour
{
	public void UpdateBossData(uint uid, RTPRandomEnemy enemy)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void SetupList()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
