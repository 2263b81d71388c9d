using UnityEngine;

/// <summary>
/// The home screen: the attack team, one line a filled slot (partner name and level).
/// </summary>
public class PanelMainPartner : MonoBehaviour
{
	public UILabel labelTeam;

	void OnEnable()
	{
		RefreshMenu();
	}

	public void RefreshMenu()
	{
		RTPTeamFormation team;
		string lines = string.Empty;
		if (Main.gPlayer.sTeamFormationMap.TryGetValue(Common.TEAM_ATTACK, out team))
		{
			for (int i = 0; i < Common.TEAM_POSITION_MAX; ++i)
			{
				RTPPartner partner;
				if (!Main.gPlayer.sPartnerMap.TryGetValue(team.teamPartner[i], out partner))
					continue;
				string name = partner.partnerCsvInfo != null ? partner.partnerCsvInfo.Char_Name : partner.partner_id.ToString();
				lines += (lines.Length > 0 ? "\n" : string.Empty) + string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MAIN_PARTNER_SLOT"), i + 1, name, partner.LV);
			}
		}
		labelTeam.text = lines;
	}
}
