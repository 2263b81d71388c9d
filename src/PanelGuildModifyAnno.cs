using UnityEngine;

/// <summary>
/// Edits the guild's announcement.
/// </summary>
public class PanelGuildModifyAnno : MonoBehaviour
{
	// GuildEditInfoMsg's type for the announcement.
	public const byte EDIT_ANNOUNCEMENT = 1;

	public UIInput inputAnnouncement;

	// The OK button; CB_GuildEditInfoMsg closes the pop-up and CB_SynGuild brings the new text.
	public void Modify()
	{
		Main.gPlayer.GuildEditInfoMsg(EDIT_ANNOUNCEMENT, inputAnnouncement.text);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
