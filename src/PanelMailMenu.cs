using UnityEngine;

public class PanelMailMenu : MonoBehaviour
{
	public void SetupMenu()
	{
		// TODO: The example and the main menu: UIManager.InitMenu on a running client
	}

	public void DeleteMail(uint mailId)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}

	public void AddMail(RTPMail mail)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
}
