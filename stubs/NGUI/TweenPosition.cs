// Stand-in for NGUI's TweenPosition: moves transform.localPosition from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate (float factor)
	{
		float f0 = 1f - factor;
		transform.localPosition = new Vector3(from.x * f0 + to.x * factor, from.y * f0 + to.y * factor, from.z * f0 + to.z * factor);
	}
}
