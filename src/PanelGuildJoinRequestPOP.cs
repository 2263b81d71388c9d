using UnityEngine;

public class PanelGuildJoinRequestPOP : MonoBehaviour
{
	public void HidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
