using UnityEngine;

public class PanelUpperInfo : MonoBehaviour
{
	public void RefreshMenu()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
