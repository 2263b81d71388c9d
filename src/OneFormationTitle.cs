/*
 * Instantiates one title row from its prefab under a parent and fills it from a challenge-chapter
 * row in Setup. On a tap it passes that chapter's id to the callback Setup stored; Selected and
 * Deselected only switch the highlight object. Setup must run before any tap, because OnClick
 * calls the stored callback directly.
 */
using UnityEngine;
using System;

/// <summary>
/// One chapter title on the challenge page; a tap opens its challenges.
/// </summary>
public class OneFormationTitle : MonoBehaviour
{
	public UILabel labelName;
	public GameObject selectedGO;

	uint m_ChapterID;
	Action<uint> m_OnClick;

	public static OneFormationTitle Create(GameObject parent)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneFormationTitle"));
		go.transform.parent = parent.transform;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<OneFormationTitle>();
	}

	public void Setup(RTPChallengeChapterCSV chapterCsv, Action<uint> onClick)
	{
		m_ChapterID = chapterCsv.Challenge_ChapterID;
		name = "OneFormationTitle" + m_ChapterID;
		m_OnClick = onClick;
		labelName.text = chapterCsv.Challenge_ChapterName;
		selectedGO.SetActive(false);
	}

	public void Selected()
	{
		selectedGO.SetActive(true);
	}

	public void Deselected()
	{
		selectedGO.SetActive(false);
	}

	void OnClick()
	{
		m_OnClick(m_ChapterID);
	}
}
