using UnityEngine;

public class PanelCompositeAnim : MonoBehaviour
{
}
