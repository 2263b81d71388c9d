using UnityEngine;

public class PanelPopupCardGetAnim : MonoBehaviour
{
}
