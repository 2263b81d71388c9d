using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One mail opened from the mail list: sender, title, text and attachment, with a delete button, a
/// take button while the attachment waits and an accept button on a friend request.
/// </summary>
public class PanelMailContent : MonoBehaviour
{
	public RTPMail data;
	public UILabel labelSender;
	public UILabel labelTitle;
	public UILabel labelContent;
	public UILabel labelAttachment;
	public GameObject buttonTake;
	public GameObject buttonAccept;

	public void ShowMail(RTPMail mail)
	{
		data = mail;
		labelSender.text = mail.senderName;
		labelTitle.text = mail.title;
		labelContent.text = mail.content;
		labelAttachment.text = mail.attachment;
		buttonTake.SetActive(mail.attachment.Length > 0 && !mail.attachmentReceived);
		buttonAccept.SetActive(mail.mailType == (ushort)MailType.FRIEND_REQUEST);
		gameObject.SetActive(true);
		if (!mail.mailRead)
		{
			Main.gPlayer.ReadMail(new List<uint> { mail.mailId });
			mail.mailRead = true;
		}
	}

	// The delete button; CB_DeleteMail closes the panel.
	void DeleteMail()
	{
		Main.gPlayer.DeleteMail(new List<uint> { data.mailId });
	}

	// The take button; CB_GetMailAttachment shows what was taken.
	void TakeAttachment()
	{
		Main.gPlayer.GetMailAttachment(data.mailId);
	}

	// The accept button of a friend request; the sender is the player who asked.
	void AcceptFriendRequest()
	{
		Main.gPlayer.AcceptFriendRequest(data.senderId);
		Main.ShowWaitingPanel(5, string.Empty);
	}

	public void HidePanel()
	{
		data = null;
		gameObject.SetActive(false);
	}
}
