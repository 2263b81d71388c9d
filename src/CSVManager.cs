/// <summary>
/// Holds one loader per CSV table, reached as Main.gGlobal.gCSVManager.
/// </summary>
public class CSVManager
{
	public StringTableData m_stringTableData;
	public RTPItemData m_rtpItemData;
	public RTPPartnerData m_rtpPartnerData;
	public RTPSkillData m_rtpSkillData;
	public RTPFormationData m_rtpFormationData;
	public RTPItemFusionData m_rtpFusionData;
	public RTPQuestData m_rtpQuestData;
	public RTPEnemyCharData m_rtpEnemyCharData;
	public RTPBuffData m_rtpBuffData;
	public RTPChallengeChapterData m_rtpChallengeChapterData;
	public RTPChallengeData m_rtpChallengeData;
	public RTPGuildShopData m_rtpGuildShopData;
	public RTPStoryChapterData m_rtpStoryChapterData;

	public CSVManager()
	{
		// Each name is a file under Resources/CSV (or an asset of a downloaded CSV bundle).
		m_stringTableData = new StringTableData("StringTable");
		m_rtpItemData = new RTPItemData("RTPItem");
		m_rtpPartnerData = new RTPPartnerData("RTPPartner");
		m_rtpSkillData = new RTPSkillData("RTPSkill");
		m_rtpFormationData = new RTPFormationData("RTPFormation");
		// The field is named m_rtpFusionData while its type and table are RTPItemFusion; the
		// server's mix handler reaches m_itemFusionDataMap through this field name.
		m_rtpFusionData = new RTPItemFusionData("RTPItemFusion");
		m_rtpQuestData = new RTPQuestData("RTPQuest");
		m_rtpEnemyCharData = new RTPEnemyCharData("RTPEnemyChar");
		m_rtpBuffData = new RTPBuffData("RTPBuff");
		m_rtpChallengeChapterData = new RTPChallengeChapterData("RTPChallengeChapter");
		m_rtpChallengeData = new RTPChallengeData("RTPChallenge");
		m_rtpGuildShopData = new RTPGuildShopData("RTPGuildShop");
		m_rtpStoryChapterData = new RTPStoryChapterData("RTPStoryChapter");
	}
}
