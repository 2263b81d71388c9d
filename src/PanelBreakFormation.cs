/*
 * Runs a two-tab challenge menu: each tab lists its open chapters as titles, and picking a title
 * fills a content grid with that chapter's challenges, each marked by whether the player has a
 * quest record for it. InitPanel runs once, on the first enable, saving both drag panels' start
 * position and clip range so that every rebuild can scroll back to them. It then opens the normal
 * tab. SetupMenu rebuilds the titles and selects the first open chapter, and SelectChapter moves
 * the highlight and calls OpenChallengeChapter, which fills pooled rows. RefreshChallengeState
 * only raises a flag; the next Update re-reads quest state for the rows in contentMap.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelBreakFormation : MonoBehaviour
{
	public UILabel labelBreakFormationTabOn;
	public UILabel labelBreakFormationTabOff;
	public UILabel labelGeneralStoryTabOn;
	public UILabel labelGeneralStoryTabOff;
	public GameObject setFormationContent;

	public UIPanel		panelContentDrag;
	public UIGrid		gridContent;

	public UIPanel		panelTitleDrag;
	public UIGrid		gridTitles;

	public UICheckbox tabBreakFormation;
	public UICheckbox tabGeneralStory;

	public GOButton buttonBreakFormation;
	public GOButton buttonGeneralStory;

	/// <summary>
	/// Saved in InitPanel and written back after each rebuild, so each new list starts scrolled to
	/// its original place.
	/// </summary>
	public Vector3 origContentDragPos;
	public Vector4 origContentDragClippingArea;

	public Vector3 origTitleDragPos;
	public Vector4 origTitleDragClippingArea;

	/// <summary>
	/// Zero until a chapter opens; SelectChapter uses it to take the highlight off the previous
	/// title.
	/// </summary>
	uint curChapterID = 0;
	/// <summary>
	/// Row pool that only grows: rows are reused by position and surplus ones hidden, never
	/// destroyed. For example, opening a 5-challenge chapter after an 8-challenge one reuses rows 0
	/// to 4 and hides rows 5 to 7.
	/// </summary>
	List<OneFormationContent> contentCache = new List<OneFormationContent>();
	/// <summary>
	/// Keyed by challenge ID and holding only the rows of the chapter shown; Update walks it.
	/// </summary>
	Dictionary<uint,OneFormationContent> contentMap = new Dictionary<uint, OneFormationContent>();

	Dictionary<uint, OneFormationTitle> titleMap = new Dictionary<uint, OneFormationTitle>();

	bool isInited = false;
	bool needRefreshContent = false;

	void Start()
	{
		labelBreakFormationTabOn.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHALLENGE_PAGE_BREAK_FORMATION");
		labelBreakFormationTabOff.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHALLENGE_PAGE_BREAK_FORMATION");
		labelGeneralStoryTabOn.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHALLENGE_PAGE_GENERAL_STORY");
		labelGeneralStoryTabOff.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHALLENGE_PAGE_GENERAL_STORY");

		buttonBreakFormation.onButtonClick = OnBreakFormationClick;
		buttonGeneralStory.onButtonClick   = OnGeneralStoryClick;
	}

	void Update()
	{
		// State 1 means the player has a quest record for the challenge, 0 means none, as in
		// OpenChallengeChapter.
		if (needRefreshContent)
		{
			foreach (KeyValuePair<uint, OneFormationContent> pair in contentMap)
			{
				OneFormationContent oneContent = pair.Value;
				QuestHis questInfo = Main.gPlayer.GetQuestInfo(pair.Value.challengeID);
				oneContent.UpdateContentState(questInfo == null ? 0 : 1);
			}
			needRefreshContent = false;
		}
	}

	void OnBreakFormationClick()
	{
		SetupMenu(RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_NORMAL);
	}

	void OnGeneralStoryClick()
	{
		SetupMenu(RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_STORY);
	}

	void OnEnable()
	{
		if (!isInited)
		{
			InitPanel();
		}
	}

	void InitPanel()
	{
		if (isInited)
		{
			return;
		}

		// Captured before SetupMenu, which restores these values at its end.
		origContentDragPos = panelContentDrag.transform.localPosition;
		origContentDragClippingArea = panelContentDrag.clipRange;

		origTitleDragPos = panelTitleDrag.transform.localPosition;
		origTitleDragClippingArea = panelTitleDrag.clipRange;

		SetupMenu(RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_NORMAL);
		isInited = true;
	}

	public void SetupMenu(int type)
	{
		tabBreakFormation.isChecked = (type == RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_NORMAL);
		tabGeneralStory.isChecked = (type == RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_STORY);
		// A running spring would keep moving the panel after its position is reset below, so it is
		// stopped first.
		SpringPanel springPanel = panelContentDrag.gameObject.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}
		springPanel = panelTitleDrag.gameObject.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}

		// Cleared here as well, so that a tab with no open chapter leaves no rows for Update to
		// refresh.
		contentMap.Clear();
		titleMap.Clear();

		Common.DestroyChildren(gridTitles.transform);
		// Detaching leaves the grid with no children before Reposition, whatever the destroy step
		// leaves pending this frame.
		gridTitles.transform.DetachChildren();
		gridTitles.Reposition();

		uint findID = 0;

		var dataMap = type == RTPChallengeChapterCSV.CHALLENGE_CHAPTER_TYPE_NORMAL ? Main.gGlobal.gCSVManager.m_rtpChallengeChapterData.m_normalChallengeChapterDataMap : Main.gGlobal.gCSVManager.m_rtpChallengeChapterData.m_storyChallengeChapterDataMap;
		foreach (KeyValuePair<uint, RTPChallengeChapterCSV> pair in dataMap)
		{
			// Chapters with status 0 get no title and cannot be selected.
			if (pair.Value.Challenge_ChapterStatus == 0)
			{
				continue;
			}

			OneFormationTitle title = OneFormationTitle.Create(gridTitles.gameObject);
			title.Setup(pair.Value, OnTitleClick);
			titleMap.Add(pair.Value.Challenge_ChapterID, title);

			// findID becomes the first open chapter in dataMap's order, and stays 0 if the tab has
			// none.
			if (findID == 0)
			{
				findID = pair.Value.Challenge_ChapterID;
			}
		}

		gridTitles.Reposition();
		// The old tab's rows go; a tab with no open chapter then shows none.
		foreach (OneFormationContent content in contentCache)
		{
			content.gameObject.SetActive(false);
		}
		SelectChapter(findID);

		panelTitleDrag.clipRange = origTitleDragClippingArea;
		panelTitleDrag.transform.localPosition = origTitleDragPos;
	}

	void OpenChallengeChapter(uint chapterID)
	{
		// Zero means no chapter: the rows and curChapterID stay as they are.
		if (chapterID == 0)
		{
			return;
		}
		curChapterID = chapterID;

		SpringPanel springPanel = panelContentDrag.gameObject.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}

		contentMap.Clear();

		Dictionary<uint, RTPChallengeCSV> questMap = Main.gGlobal.gCSVManager.m_rtpChallengeData.GetChallengeMap(curChapterID);
		if (questMap == null)
		{
			// A chapter without challenges shows no rows.
			questMap = new Dictionary<uint, RTPChallengeCSV>();
		}

		int index = 0;

		foreach (KeyValuePair<uint, RTPChallengeCSV> pair in questMap)
		{
			OneFormationContent content = null;
			// Rows are taken from the pool by position; a new row is created only when the pool
			// runs out.
			if (contentCache.Count > index)
			{
				content = contentCache[index];
			}
			else
			{
				content = OneFormationContent.Create(gridContent.gameObject);
				contentCache.Add(content);
			}

			QuestHis questInfo = Main.gPlayer.GetQuestInfo(pair.Value.Challenge_ID);
			content.Setup(pair.Value, questInfo == null ? 0 : 1, OnChallengeClick);
			content.index = index;
			contentMap.Add(pair.Value.Challenge_ID, content);
			content.gameObject.SetActive(true);

			index++;
		}

		// Rows left over from a longer previous chapter are hidden.
		for (int i = index; i < contentCache.Count; ++i)
		{
			contentCache[i].gameObject.SetActive(false);
		}

		gridContent.Reposition();
		panelContentDrag.clipRange = origContentDragClippingArea;
		panelContentDrag.transform.localPosition = origContentDragPos;
	}

	public void RefreshChallengeState()
	{
		// The work waits for the next Update, so several calls within one frame cause one pass.
		needRefreshContent = true;
	}

	void SelectChapter(uint chapterID)
	{
		if (titleMap.ContainsKey(curChapterID))
		{
			titleMap[curChapterID].Deselected();
		}

		if (titleMap.ContainsKey(chapterID))
		{
			titleMap[chapterID].Selected();
			OpenChallengeChapter(chapterID);
		}
	}

	void OnTitleClick(uint chapterID)
	{
		SelectChapter(chapterID);
	}

	void OnChallengeClick(uint challengeID)
	{
		// Each row calls this with its challenge ID after OpenChallengeChapter hands it over
		// through Setup.
		Main.ShowWaitingPanel(5, string.Empty);
		Main.gPlayer.DoChallengeQuest(challengeID);
	}
}
