using UnityEngine;
using Dradenia.Network;

public class PanelGuildTargetList : MonoBehaviour
{
	public void SetupList(NetGroup targetGuildList)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void HidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
