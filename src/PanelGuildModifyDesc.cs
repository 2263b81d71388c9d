using UnityEngine;

/// <summary>
/// Edits the guild's description (its info).
/// </summary>
public class PanelGuildModifyDesc : MonoBehaviour
{
	// GuildEditInfoMsg's type for the description.
	public const byte EDIT_INFO = 0;

	public UIInput inputInfo;

	// The OK button; CB_GuildEditInfoMsg closes the pop-up and CB_SynGuild brings the new text.
	public void Modify()
	{
		Main.gPlayer.GuildEditInfoMsg(EDIT_INFO, inputInfo.text);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
