using UnityEngine;

public class MissionDetial : MonoBehaviour
{
	public void SetProgress(byte state)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void ResetStoryQuest()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
