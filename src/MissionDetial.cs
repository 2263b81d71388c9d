using UnityEngine;

/// <summary>
/// One quest row of the mission panel: its name, its progress (times done of Quest_Process) and
/// the do button, shown while the quest can be done.
/// </summary>
public class MissionDetial : MonoBehaviour
{
	public RTPQuestCSV data;
	public UILabel labelName;
	public UILabel labelProgress;
	public GameObject buttonDo;

	public void SetData(RTPQuestCSV quest)
	{
		data = quest;
		labelName.text = quest.Quest_Name;
		QuestHis his = Main.gPlayer.GetQuestInfo(quest.Quest_Id);
		SetProgress(his != null ? his.state : (byte)0);
	}

	public void SetProgress(byte state)
	{
		labelProgress.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MISSION_PROGRESS"), state, data.Quest_Process);
	}

	public void ResetStoryQuest()
	{
		SetProgress(0);
	}
}
