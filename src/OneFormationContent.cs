using UnityEngine;
using System;

public class OneFormationContent : MonoBehaviour
{
	public int index;
	public uint challengeID;

	public static OneFormationContent Create(GameObject parent)
	{
		// TODO: Composite, challenges and the battle replay
		return null;
	}

	public void Setup(RTPChallengeCSV challengeCsv, int state, Action<uint> onClick)
	{
		// TODO: Composite, challenges and the battle replay
	}

	public void UpdateContentState(int state)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
