// Stand-in for NGUI's TweenScale: moves transform.localScale from `from` to `to`.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void OnUpdate (float factor)
	{
		float fromWeight = 1f - factor;
		transform.localScale = new Vector3(from.x * fromWeight + to.x * factor, from.y * fromWeight + to.y * factor, from.z * fromWeight + to.z * factor);
	}
}
