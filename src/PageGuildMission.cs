using UnityEngine;

/// <summary>
/// The guild quests, one row a quest; a tap sends it out. curMissionID is the quest sent and not
/// yet answered (CB_GuildQuestRewards, or CB_GuildDoQuest when refused).
/// </summary>
public class PageGuildMission : MonoBehaviour
{
	public uint curMissionID;
	public UIGrid grid;

	void Start()
	{
		foreach (RTPQuestCSV quest in Main.gGlobal.gCSVManager.m_rtpQuestData.GetGuildQuestList())
		{
			uint questID = quest.Quest_Id;
			GOButton.AddRow(grid, "guildQuest" + questID, quest.Quest_Name, () => DoMission(questID));
		}
		grid.Reposition();
	}

	void DoMission(uint questID)
	{
		curMissionID = questID;
		Main.gPlayer.GuildDoQuest(questID);
	}
}
