using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The quests of the chapters the player has opened, one MissionDetial row a quest, and the line
/// naming the last reward. curMissionID is the quest sent to the server and not yet answered.
/// </summary>
public class PanelMission : MonoBehaviour
{
	public uint curMissionID;
	public UIGrid gridMission;
	public UILabel labelReward;

	Dictionary<uint, MissionDetial> m_Details = new Dictionary<uint, MissionDetial>();

	void OnEnable()
	{
		RefreshCanDoButton();
	}

	// Adds the rows of newly opened chapters; a do button shows on a quest not yet done whose
	// earlier quests are done.
	public void RefreshCanDoButton()
	{
		foreach (uint chapterID in Main.gPlayer.sRTPChapterMap.Keys)
		{
			foreach (RTPQuestCSV quest in Main.gGlobal.gCSVManager.m_rtpQuestData.GetQuestInfoList(chapterID))
			{
				MissionDetial detail;
				if (!m_Details.TryGetValue(quest.Quest_Id, out detail))
				{
					GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/MissionDetial"), Vector3.zero, Quaternion.identity);
					row.transform.parent = gridMission.transform;
					detail = row.GetComponent<MissionDetial>();
					detail.SetData(quest);
					m_Details[quest.Quest_Id] = detail;
				}
				detail.buttonDo.SetActive(!IsDone(quest.Quest_Id) && quest.Quest_PreQuest.TrueForAll(IsDone));
			}
		}
		gridMission.Reposition();
	}

	// Quest id 0 stands for "no earlier quest".
	static bool IsDone(uint questID)
	{
		QuestHis his = Main.gPlayer.GetQuestInfo(questID);
		RTPQuestCSV quest = Main.gGlobal.gCSVManager.m_rtpQuestData.GetQuestInfo(questID);
		return questID == 0 || (his != null && quest != null && his.state >= quest.Quest_Process);
	}

	public MissionDetial GetMissionDetail(uint questID)
	{
		MissionDetial detail;
		m_Details.TryGetValue(questID, out detail);
		return detail;
	}

	public void MissionCancel()
	{
		curMissionID = 0;
	}

	// The quest history sync came first, so a done quest loses its do button and the next ones get theirs.
	public void MissionRewardReceived(uint exp, uint bonusExp, uint money, uint bonusMoney, uint partnerID, uint itemID, byte rewardType)
	{
		curMissionID = 0;
		Main.HideWaitingPanel();
		RefreshCanDoButton();
		string prize = string.Empty;
		RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(partnerID);
		RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(itemID);
		if (partner != null)
			prize = " + " + partner.Char_Name;
		else if (item != null)
			prize = " + " + item.Name;
		labelReward.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MISSION_REWARD"), exp + bonusExp, money + bonusMoney) + prize;
	}
}
