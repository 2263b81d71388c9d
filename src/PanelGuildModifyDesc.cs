using UnityEngine;

public class PanelGuildModifyDesc : MonoBehaviour
{
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
