using UnityEngine;

public class OneMailInfo : MonoBehaviour
{
	public RTPMail data;
	public UILabel labelTitle;

	public void SetData(RTPMail mail)
	{
		data = mail;
		labelTitle.text = mail.title;
		// Named after the mail, so a tap can name the row.
		gameObject.name = "mail" + mail.mailId;
	}

	// A tap on the row opens the mail.
	void OnClick()
	{
		Main.gUIManager.panelMailContent.ShowMail(data);
	}
}
