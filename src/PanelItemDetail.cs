using UnityEngine;

public class PanelItemDetail : MonoBehaviour
{
}
