// Stand-in for NGUI's UIPanel: holds its clip range and alpha. Nothing is drawn or clipped.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
	public float alpha = 1f;
}
