using UnityEngine;

/// <summary>
/// One quest row of the mission panel, named after its quest (mission5001): its name, its progress
/// (times done of Quest_Process) and the do button, shown while the quest can be done. The chapter's
/// reset button sends ResetChapter to the row.
/// </summary>
public class MissionDetial : MonoBehaviour
{
	public RTPQuestCSV data;
	public UILabel labelName;
	public UILabel labelProgress;
	public GameObject buttonDo;

	void Awake()
	{
		buttonDo.AddComponent<GOButton>().onButtonClick = DoQuest;
	}

	public void SetData(RTPQuestCSV quest)
	{
		data = quest;
		gameObject.name = "mission" + quest.Quest_Id;
		labelName.text = quest.Quest_Name;
		QuestHis his = Main.gPlayer.GetQuestInfo(quest.Quest_Id);
		SetProgress(his != null ? his.state : (byte)0);
	}

	public void SetProgress(byte state)
	{
		labelProgress.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MISSION_PROGRESS"), state, data.Quest_Process);
	}

	// The server answers with the reward (PanelMission.MissionRewardReceived) or a refusal.
	void DoQuest()
	{
		Main.gUIManager.panelMission.curMissionID = data.Quest_Id;
		Main.ShowWaitingPanel(5);
		Main.gPlayer.DoQuest(data.Quest_Id);
	}

	void ResetChapter()
	{
		Main.gPlayer.ResetStoryChapter(data.Chapter_ID, false);
	}

	// The quest history sync before the reset reply has put the quest back to 0: its do button shows again.
	public void ResetStoryQuest()
	{
		SetProgress(0);
		Main.gUIManager.panelMission.RefreshCanDoButton();
	}
}
