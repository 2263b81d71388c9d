using UnityEngine;

public class PanelMainPartner : MonoBehaviour
{
	public void RefreshMenu()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
