using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The pop-up listing the guilds that war can be declared on.
/// </summary>
public class PanelGuildTargetList : MonoBehaviour
{
	public UIGrid grid;

	void OnEnable()
	{
		Main.gPlayer.GuildGetBattleTargetList();
	}

	public void SetupList(NetGroup targetGuildList)
	{
		PanelGuildList.SetupRows(grid, targetGuildList);
		// Each row, named after its guild, opens the declaration of war on it.
		for (int i = 0; i < targetGuildList.GetCount(); i++)
		{
			RTPGuild guild = (RTPGuild)targetGuildList.GetChild(i);
			GameObject row = grid.transform.GetChild(i).gameObject;
			row.name = "target" + guild.UID;
			row.AddComponent<GOButton>().onButtonClick = () => Main.gUIManager.panelGuildConfirmWar.ShowGuild(guild);
		}
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
