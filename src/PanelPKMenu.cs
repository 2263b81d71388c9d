using UnityEngine;
using Dradenia.Network;

public class PanelPKMenu : MonoBehaviour
{
	public void InitMenu(NetGroup players)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
