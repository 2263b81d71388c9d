using UnityEngine;

public class PanelGuildModifyDesc : MonoBehaviour
{
	public void HidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
