using UnityEngine;

public class PanelNewMail : MonoBehaviour
{
	public void HidePanel()
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
}
