using UnityEngine;

public class PanelMessage : MonoBehaviour
{
	public void SetMessage(string msg)
	{
		// TODO: The example and the main menu: UIManager.InitMenu on a running client
	}
}
