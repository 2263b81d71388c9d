public class QuestHis : QuestHis_Client
{
	// True for a challenge quest, false for a story or guild quest.
	public bool isChallenge;

	#region quest event
	public override void OnUpdateId(uint char_id, uint quest_id)
	{
		// Challenge ids share sQuestHisMap with the quest table's ids (PanelBreakFormation looks
		// them up there), so an id that is neither a story nor a guild quest is a challenge.
		RTPQuestData questData = Main.gGlobal.gCSVManager.m_rtpQuestData;
		isChallenge = questData.GetQuestInfo(quest_id) == null && questData.GetGuildQuestInfo(quest_id) == null;
	}
	#endregion
}
