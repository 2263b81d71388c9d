using UnityEngine;

public class PanelGuildConfirmWar : MonoBehaviour
{
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
