using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The friends who can help against a strong enemy (name and leading partner) and the general
/// skill the help brings.
/// </summary>
public class PanelBossHelp : MonoBehaviour
{
	public UILabel labelList;
	public UILabel labelSkill;

	public void SetupHelpList(List<uint> helperIDVec, List<string> helperNameVec, List<uint> helperCharacterIDVec, uint iGeneralSkill)
	{
		List<string> lines = new List<string>();
		for (int i = 0; i < helperIDVec.Count; ++i)
		{
			RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(helperCharacterIDVec[i]);
			lines.Add(helperNameVec[i] + " (" + (partner != null ? partner.Char_Name : helperCharacterIDVec[i].ToString()) + ")");
		}
		labelList.text = string.Join("\n", lines);
		RTPSkillCSV skill = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(iGeneralSkill);
		labelSkill.text = skill != null ? skill.Skill_Name : string.Empty;
	}
}
