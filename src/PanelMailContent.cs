using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One mail opened from the mail list: sender, title and text, with a delete button.
/// </summary>
public class PanelMailContent : MonoBehaviour
{
	public RTPMail data;
	public UILabel labelSender;
	public UILabel labelTitle;
	public UILabel labelContent;

	public void ShowMail(RTPMail mail)
	{
		data = mail;
		labelSender.text = mail.senderName;
		labelTitle.text = mail.title;
		labelContent.text = mail.content;
		gameObject.SetActive(true);
		if (!mail.mailRead)
			Main.gPlayer.ReadMail(new List<uint> { mail.mailId });
	}

	// The delete button; CB_DeleteMail closes the panel.
	void DeleteMail()
	{
		Main.gPlayer.DeleteMail(new List<uint> { data.mailId });
	}

	public void HidePanel()
	{
		data = null;
		gameObject.SetActive(false);
	}
}
