using UnityEngine;

public class PanelTutorial : MonoBehaviour
{
	public TutorialState state = TutorialState.None;
	public UILabel labelStep;

	/// <summary>
	/// No tutorial step runs until the server starts or rolls back one; a step the server sent at
	/// login before the main menu was up is resumed here.
	/// </summary>
	public void InitPanel()
	{
		state = TutorialState.None;
		gameObject.SetActive(false);
		if (Main.gPlayer.ServerTutorialStep > 0)
			RollBackTutorial(Main.gPlayer.ServerTutorialStep);
	}

	// A tap on the tutorial's prompt finishes the step it shows.
	void OnClick()
	{
		NextTutorial();
	}

	/// <summary>
	/// The shown step is finished: the step that follows (0 after the last one) goes to the server,
	/// which keeps it and answers with it (Player.CB_PerformNewbieAction): that shows it or ends the
	/// tutorial.
	/// </summary>
	public void NextTutorial()
	{
		// Steps run in order; nothing runs before the server starts or rolls back one.
		if (state == TutorialState.None || state == TutorialState.All_Tutorial_Finished)
			return;
		TutorialState next = state + 1;
		Main.gPlayer.PerformNewbieAction(next == TutorialState.All_Tutorial_Finished ? 0u : (uint)next);
	}

	public void TutorialPartnerGet()
	{
		if (state == TutorialState.Wait_Card_Get_Anim_Finish)
			NextTutorial();
	}

	public void StartTutorial()
	{
		// The starting partner is chosen: the first step after it.
		ShowStep(TutorialState.To_Mission_Page);
	}

	public void TutorialComplete()
	{
		state = TutorialState.All_Tutorial_Finished;
		gameObject.SetActive(false);
	}

	public void RollBackTutorial(int step)
	{
		ShowStep((TutorialState)step);
	}

	public void TutorialBattleCompleted()
	{
		if (state == TutorialState.Wait_First_Battle_Complete || state == TutorialState.Wait_Second_Battle_Complete || state == TutorialState.Wait_Third_Battle_Complete)
			NextTutorial();
	}

	void ShowStep(TutorialState step)
	{
		state = step;
		gameObject.SetActive(true);
		labelStep.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_TUTORIAL_STEP"), (int)step, step.ToString().Replace('_', ' '));
	}
}
