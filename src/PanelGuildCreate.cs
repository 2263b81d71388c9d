using UnityEngine;

public class PanelGuildCreate : MonoBehaviour
{
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
