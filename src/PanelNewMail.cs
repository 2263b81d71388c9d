using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A new mail to another player: receiver's name, title and text, with a send button.
/// </summary>
public class PanelNewMail : MonoBehaviour
{
	public UIInput inputReceiver;
	public UIInput inputTitle;
	public UIInput inputContent;

	// The send button; CB_MailSent tells how it went and closes the panel once sent.
	void SendMail()
	{
		Main.gPlayer.SendMail(0, inputReceiver.text, inputTitle.text, inputContent.text, new List<uint>(), new List<ushort>(), new List<ushort>());
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
