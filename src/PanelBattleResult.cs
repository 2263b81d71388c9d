using UnityEngine;

public class PanelBattleResult : MonoBehaviour
{
	public Animation battleResultAnim;

	public void SetInfo(BattleResult battleResult, BattleUnit leaderLeft, BattleUnit leaderRight)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
