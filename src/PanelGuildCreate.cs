using UnityEngine;

public class PanelGuildCreate : MonoBehaviour
{
	public void HidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
