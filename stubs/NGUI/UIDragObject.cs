// Stand-in for NGUI's UIDragObject: the transform a drag would move. There is no dragging.
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
	public Transform target;
}
