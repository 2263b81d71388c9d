using UnityEngine;

public class OneMailInfo : MonoBehaviour
{
	public RTPMail data;
	public UILabel labelTitle;

	public void SetData(RTPMail mail)
	{
		data = mail;
		labelTitle.text = mail.title;
	}
}
