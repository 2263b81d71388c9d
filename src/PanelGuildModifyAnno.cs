using UnityEngine;

public class PanelGuildModifyAnno : MonoBehaviour
{
	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
