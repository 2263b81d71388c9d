using UnityEngine;

/// <summary>
/// The duel window with both cards; BattleScene holds its queue while pvpAni plays, and the
/// window closes when it ends.
/// </summary>
public class PanelBattle1on1Both : MonoBehaviour
{
	public Animation pvpAni;
	public UILabel labelLeftName;
	public UILabel labelRightName;
	public UILabel labelResult;
	public UITexture leftPic;
	public UITexture rightPic;

	public void SetCardOutlook(byte battleType, uint leftID, uint rightID)
	{
		PanelBattle1on1Single.ShowCard(battleType, leftID, false, labelLeftName, leftPic);
		PanelBattle1on1Single.ShowCard(battleType, rightID, true, labelRightName, rightPic);
	}

	public void SetWin(bool leftWin)
	{
		labelResult.text = Main.gGlobal.gCSVManager.m_stringTableData.Get(leftWin ? "MSG_BATTLE_DUEL_WIN" : "MSG_BATTLE_DUEL_LOSE");
		pvpAni.Play();
	}

	void Update()
	{
		if (!pvpAni.isPlaying)
			gameObject.SetActive(false);
	}
}
