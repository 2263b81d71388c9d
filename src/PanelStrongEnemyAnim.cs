using UnityEngine;

public class PanelStrongEnemyAnim : MonoBehaviour
{
}
