using UnityEngine;

/// <summary>
/// The skills of the partner on the enhance screen: one label a skill, "name: what it does".
/// </summary>
public class PanelSkillInfo : MonoBehaviour
{
	public UILabel labelHeader;
	public UILabel[] labelSkills = new UILabel[5];

	public void InitPanel()
	{
		labelHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_SKILL_INFO_HEADER");
		foreach (UILabel label in labelSkills)
			label.text = string.Empty;
	}

	public void SetSkillInfo(RTPPartnerCSV partnerCsv)
	{
		uint[] ids = { partnerCsv.Char_skill1ID, partnerCsv.Char_skill2ID, partnerCsv.Char_skill3ID, partnerCsv.Char_skill4ID, partnerCsv.Char_skill5ID };
		for (int i = 0; i < labelSkills.Length; ++i)
		{
			RTPSkillCSV skill = Main.gGlobal.gCSVManager.m_rtpSkillData.GetRTPSkillData(ids[i]);
			labelSkills[i].text = skill != null ? skill.Skill_Name + ": " + skill.Skill_functionDesc : string.Empty;
		}
	}
}
