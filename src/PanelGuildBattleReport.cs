using UnityEngine;

/// <summary>
/// One war of the battle history: the other guild, its level and the marks of the attacker and the
/// defender.
/// </summary>
public class PanelGuildBattleReport : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMark;

	public void ShowRecord(RTPGuildBattleRecord record)
	{
		labelName.text = record.otherGuildName;
		labelLevel.text = record.otherGuildLevel.ToString();
		labelMark.text = record.attackerMark + ":" + record.defenderMark;
		gameObject.SetActive(true);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
