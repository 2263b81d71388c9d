/*
 * A skill-name label object that destroys itself one second after Start.
 */
using UnityEngine;

public class BattleSkillName : MonoBehaviour
{
	public UILabel skillName;

	void Start()
	{
		Destroy(gameObject, 1f);
	}
}
