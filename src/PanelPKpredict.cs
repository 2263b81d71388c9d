using UnityEngine;

public class PanelPKpredict : MonoBehaviour
{
	public void SetupPanel(RTPPreFightResult preFightResult)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void ShowPanel()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
