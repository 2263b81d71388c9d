using UnityEngine;

/// <summary>
/// The application to a guild, with a message to its leader.
/// </summary>
public class PanelGuildJoinRequestSend : MonoBehaviour
{
	public UILabel labelName;
	public UIInput inputApplyMsg;
	uint m_GuildUID;

	public void ShowGuild(RTPGuild guild)
	{
		m_GuildUID = guild.UID;
		labelName.text = guild.name;
		inputApplyMsg.text = string.Empty;
		gameObject.SetActive(true);
	}

	// The send button; CB_GuildApply tells how it went.
	public void SendApply()
	{
		Main.gPlayer.GuildApply(m_GuildUID, inputApplyMsg.text);
		Main.ShowWaitingPanel(5);
		gameObject.SetActive(false);
	}
}
