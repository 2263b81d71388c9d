using UnityEngine;

public class BattleSkillName : MonoBehaviour
{
	public UILabel skillName;
}
