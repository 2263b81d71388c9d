using UnityEngine;

/// <summary>
/// The formation page: whether the defence team (Common.TEAM_DEFEND) fights for the player when
/// others attack, as the account says; its defence team button asks the server to switch it. Its two
/// team buttons open the team editor for the attack or the defence team.
/// </summary>
public class PanelFormation : MonoBehaviour
{
	public UILabel labelDefendTeam;

	void Update()
	{
		StringTableData table = Main.gGlobal.gCSVManager.m_stringTableData;
		labelDefendTeam.text = string.Format(table.Get("MSG_DEFEND_TEAM"), table.Get(Main.gPlayer.gAccount.enableDefendTeam != 0 ? "MSG_SYSTEM_CHECK_BOX_ON" : "MSG_SYSTEM_CHECK_BOX_OFF"));
	}

	// The defence team button's message.
	public void SwitchDefendTeam()
	{
		Main.gPlayer.SetEnableDefendTeam(Main.gPlayer.gAccount.enableDefendTeam == 0);
	}

	// The attack team's button.
	public void EditAttackTeam()
	{
		Main.gUIManager.panelFormationChange.Show(Common.TEAM_ATTACK);
	}

	// The defence team's button.
	public void EditDefendTeam()
	{
		Main.gUIManager.panelFormationChange.Show(Common.TEAM_DEFEND);
	}
}
