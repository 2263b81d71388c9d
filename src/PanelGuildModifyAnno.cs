using UnityEngine;

public class PanelGuildModifyAnno : MonoBehaviour
{
	public void HidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
