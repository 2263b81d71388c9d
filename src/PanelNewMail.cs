using UnityEngine;

public class PanelNewMail : MonoBehaviour
{
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
