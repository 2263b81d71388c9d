using UnityEngine;

public class PanelTutorial : MonoBehaviour
{
	public TutorialState state = TutorialState.None;

	/// <summary>
	/// No tutorial step runs until the server starts or rolls back one.
	/// </summary>
	public void InitPanel()
	{
		state = TutorialState.None;
		gameObject.SetActive(false);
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
