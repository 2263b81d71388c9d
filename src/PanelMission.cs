using UnityEngine;

public class PanelMission : MonoBehaviour
{
	public uint curMissionID;

	public void RefreshCanDoButton()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public MissionDetial GetMissionDetail(uint questID)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
		return null;
	}

	public void MissionCancel()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void MissionRewardReceived(uint exp, uint bonusExp, uint money, uint bonusMoney, uint partnerID, uint itemID, byte rewardType)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
