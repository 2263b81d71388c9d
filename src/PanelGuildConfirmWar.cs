using UnityEngine;

/// <summary>
/// The question before war is declared on a guild of the target list, with its confirm button.
/// </summary>
public class PanelGuildConfirmWar : MonoBehaviour
{
	public UILabel labelName;
	RTPGuild m_Guild;

	public void ShowGuild(RTPGuild guild)
	{
		m_Guild = guild;
		labelName.text = guild.name;
		gameObject.SetActive(true);
	}

	// The confirm button; CB_GuildDeclareBattle closes this and the target list.
	public void Confirm()
	{
		Main.ShowWaitingPanel(5);
		Main.gPlayer.GuildDeclareBattle(m_Guild.UID);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
