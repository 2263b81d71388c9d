using UnityEngine;

public class PanelFormationChange : MonoBehaviour
{
}
