using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The pop-up listing the guilds that war can be declared on.
/// </summary>
public class PanelGuildTargetList : MonoBehaviour
{
	public UIGrid grid;

	public void SetupList(NetGroup targetGuildList)
	{
		PanelGuildList.SetupRows(grid, targetGuildList);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
