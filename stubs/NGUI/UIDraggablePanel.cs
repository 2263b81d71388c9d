// Stand-in for NGUI's UIDraggablePanel: a scrollable panel. There is no dragging.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
}
