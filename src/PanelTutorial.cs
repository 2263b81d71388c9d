using UnityEngine;

public class PanelTutorial : MonoBehaviour
{
	public void InitPanel()
	{
		// TODO: The example and the main menu: UIManager.InitMenu on a running client
	}

	public void NextTutorial()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void TutorialPartnerGet()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void StartTutorial()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void TutorialComplete()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void RollBackTutorial(int step)
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}

	public void TutorialBattleCompleted()
	{
		// TODO: Missions, PK, boss, ranking, tutorial, name change and the main panels
	}
}
