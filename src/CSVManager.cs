/// <summary>
/// Holds one loader per CSV table, reached as Main.gGlobal.gCSVManager.
/// </summary>
public class CSVManager
{
	public StringTableData m_stringTableData;
	public RTPItemData m_rtpItemData;
	public RTPPartnerData m_rtpPartnerData;
	public RTPSkillData m_rtpSkillData;
	public RTPItemFusionData m_rtpFusionData;
	public RTPQuestData m_rtpQuestData;
	public RTPEnemyCharData m_rtpEnemyCharData;
	public RTPBuffData m_rtpBuffData;
	public RTPChallengeChapterData m_rtpChallengeChapterData;
	public RTPChallengeData m_rtpChallengeData;

	public CSVManager()
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}
}
