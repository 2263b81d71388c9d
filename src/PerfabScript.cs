using UnityEngine;

public class PerfabScript : MonoBehaviour
{
	// BattleScene assigns this, so it hides Component.gameObject.
	public new GameObject gameObject;
	public Animation ani;
}
