using UnityEngine;

public class PanelChangeName : MonoBehaviour
{
	public GameObject panelChangeNamePopUp;

	public void InitMenu()
	{
		// TODO: The example and the main menu: UIManager.InitMenu on a running client
	}

	public void InitPartnerInfo()
	{
		// TODO: The example and the main menu: UIManager.InitMenu on a running client
	}
}
