using UnityEngine;

public class PanelMailContent : MonoBehaviour
{
	public RTPMail data;

	public void HidePanel()
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
}
