using UnityEngine;

public class PanelGuildJoinRequestPOP : MonoBehaviour
{
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
