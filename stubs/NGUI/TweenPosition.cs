// Stand-in for NGUI's TweenPosition: moves transform.localPosition from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float factor)
	{
		float fromWeight = 1f - factor;
		transform.localPosition = new Vector3(from.x * fromWeight + to.x * factor, from.y * fromWeight + to.y * factor, from.z * fromWeight + to.z * factor);
	}
}
