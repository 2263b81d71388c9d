// Stand-in for NGUI's UIDragPanelContents: names the panel a drag on this object would scroll.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;
}
