using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The friends who can help against a strong enemy (name and leading partner) and the general
/// skill the help brings; a tap on a friend attacks the open enemy with that friend's help.
/// </summary>
public class PanelBossHelp : MonoBehaviour
{
	public UIGrid gridHelpers;
	public UILabel labelSkill;

	public void SetupHelpList(List<uint> helperIDVec, List<string> helperNameVec, List<uint> helperCharacterIDVec, uint iGeneralSkill)
	{
		GOButton.ClearRows(gridHelpers);
		for (int i = 0; i < helperIDVec.Count; ++i)
		{
			RTPPartnerCSV partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(helperCharacterIDVec[i]);
			uint helperUID = helperIDVec[i];
			GOButton.AddRow(gridHelpers, "helper" + helperUID, helperNameVec[i] + " (" + (partner != null ? partner.Char_Name : helperCharacterIDVec[i].ToString()) + ")", () => AttackWithHelp(helperUID));
		}
		gridHelpers.Reposition();
		RTPSkillCSV skill = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(iGeneralSkill);
		labelSkill.text = skill != null ? skill.Skill_Name : string.Empty;
	}

	void AttackWithHelp(uint helperUID)
	{
		HidePanel();
		Main.ShowWaitingPanel(5);
		Main.gPlayer.DoAttackRandomEnemyWithHelp(Main.gUIManager.panelBossDetail.data.UID, helperUID);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
