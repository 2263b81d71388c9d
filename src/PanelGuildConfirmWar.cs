using UnityEngine;

public class PanelGuildConfirmWar : MonoBehaviour
{
	public void HidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
