using UnityEngine;

/// <summary>
/// Shown when a chapter is complete: which chapter and the partner or item it gave. A tap closes it.
/// </summary>
public class PanelChapterCompleteAnim : MonoBehaviour
{
	public UILabel labelChapter;
	public UILabel labelReward;

	public void SetData(uint chapterID, uint partnerID, uint itemID)
	{
		RTPStoryChapterCSV chapter = Main.gGlobal.gCSVManager.m_rtpStoryChapterData.Getchapter(chapterID);
		labelChapter.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHAPTER_COMPLETE"), chapter != null ? chapter.Chapter_Name : string.Empty);
		RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(partnerID);
		RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(itemID);
		labelReward.text = partner != null ? partner.Char_Name : item != null ? item.Name : string.Empty;
		gameObject.SetActive(true);
	}

	void OnClick()
	{
		gameObject.SetActive(false);
	}
}
