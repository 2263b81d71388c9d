using UnityEngine;
using System;

/// <summary>
/// One challenge row: name, description and its clear mark; a tap starts the challenge.
/// </summary>
public class OneFormationContent : MonoBehaviour
{
	public int index;
	public uint challengeID;
	public UILabel labelName;
	public UILabel labelDesc;
	public UILabel labelState;

	Action<uint> m_OnClick;

	public static OneFormationContent Create(GameObject parent)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneFormationContent"));
		go.transform.parent = parent.transform;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<OneFormationContent>();
	}

	public void Setup(RTPChallengeCSV challengeCsv, int state, Action<uint> onClick)
	{
		challengeID = challengeCsv.Challenge_ID;
		// Pooled rows are reused, so a row is named after the challenge it shows.
		name = "OneFormationContent" + challengeID;
		m_OnClick = onClick;
		labelName.text = challengeCsv.Challenge_Name;
		labelDesc.text = challengeCsv.Challenge_Description;
		UpdateContentState(state);
	}

	// 1 = cleared, 0 = not yet.
	public void UpdateContentState(int state)
	{
		labelState.text = state == 1 ? Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CHALLENGE_CLEARED") : string.Empty;
	}

	void OnClick()
	{
		m_OnClick(challengeID);
	}
}
