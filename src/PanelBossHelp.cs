using UnityEngine;
using System.Collections.Generic;

public class PanelBossHelp : MonoBehaviour
{
	public void SetupHelpList(List<uint> helperIDVec, List<string> helperNameVec, List<uint> helperCharacterIDVec, uint iGeneralSkill)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
