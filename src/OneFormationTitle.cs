using UnityEngine;
using System;

public class OneFormationTitle : MonoBehaviour
{
	public static OneFormationTitle Create(GameObject parent)
	{
		// TODO: Composite, challenges and the battle replay
		return null;
	}

	public void Setup(RTPChallengeChapterCSV chapterCsv, Action<uint> onClick)
	{
		// TODO: Composite, challenges and the battle replay
	}

	public void Selected()
	{
		// TODO: Composite, challenges and the battle replay
	}

	public void Deselected()
	{
		// TODO: Composite, challenges and the battle replay
	}
}
