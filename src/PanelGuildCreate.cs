using UnityEngine;

/// <summary>
/// The pop-up that founds a guild under the name typed in.
/// </summary>
public class PanelGuildCreate : MonoBehaviour
{
	public UIInput inputGuildName;

	// The create button; CB_GuildCreate closes the pop-up or says why not.
	public void CreateGuild()
	{
		Main.gPlayer.GuildCreate((byte)Common.GUILD_CREATE_TYPE.GUILD_CREATE_TYPE_GCOIN, inputGuildName.text);
		Main.ShowWaitingPanel(5);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
