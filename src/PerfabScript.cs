using UnityEngine;

/// <summary>
/// A hit or heal effect: removed once its animation has played.
/// </summary>
public class PerfabScript : MonoBehaviour
{
	// BattleScene assigns this, so it hides Component.gameObject.
	public new GameObject gameObject;
	public Animation ani;

	void Update()
	{
		if (ani == null || !ani.isPlaying)
			Destroy(base.gameObject);
	}
}
