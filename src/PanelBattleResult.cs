using UnityEngine;

/// <summary>
/// The battle's result: won or lost, the losses of each side, the turns left and both leaders.
/// A tap leaves the battle; the Replay button plays it again.
/// </summary>
public class PanelBattleResult : MonoBehaviour
{
	public Animation battleResultAnim;
	public UILabel labelResult;
	public UILabel labelOwnLose;
	public UILabel labelEnemyLose;
	public UILabel labelRemainTurn;
	public UILabel labelLeaderLeft;
	public UILabel labelLeaderRight;

	public void SetInfo(BattleResult battleResult, BattleUnit leaderLeft, BattleUnit leaderRight)
	{
		StringTableData text = Main.gGlobal.gCSVManager.m_stringTableData;
		labelResult.text = text.Get(battleResult.win ? "MSG_BATTLE_RESULT_WIN" : "MSG_BATTLE_RESULT_LOSE");
		labelOwnLose.text = string.Format(text.Get("MSG_BATTLE_RESULT_OWN_LOSE"), battleResult.ownLose);
		labelEnemyLose.text = string.Format(text.Get("MSG_BATTLE_RESULT_ENEMY_LOSE"), battleResult.enemyLose);
		labelRemainTurn.text = string.Format(text.Get("MSG_BATTLE_RESULT_REMAIN_TURN"), battleResult.remainTurn);
		labelLeaderLeft.text = LeaderName(leaderLeft, false);
		labelLeaderRight.text = LeaderName(leaderRight, true);
		battleResultAnim.Play();
	}

	// The right leader is an enemy-table character unless the table has no such id (a player's card).
	static string LeaderName(BattleUnit leader, bool right)
	{
		if (leader == null)
			return string.Empty;
		CSVManager csv = Main.gGlobal.gCSVManager;
		RTPEnemyCharCSV enemy = right ? csv.m_rtpEnemyCharData.GetRTPEnemyCharData(leader.partner_id) : null;
		if (enemy != null)
			return enemy.enemy_Name;
		RTPPartnerCSV partner = csv.m_rtpPartnerData.GetRTPPartnerData(leader.partner_id);
		return partner != null ? partner.Char_Name : string.Empty;
	}

	void OnClick()
	{
		gameObject.SetActive(false);
		Main.gUIManager.battleSceneGO.SetActive(false);
		Main.gUIManager.panellAllBattleGO.SetActive(false);
	}

	// The Replay button's message.
	void Replay()
	{
		gameObject.SetActive(false);
		Main.gUIManager.battleScene.Replay();
	}
}
