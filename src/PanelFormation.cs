using UnityEngine;

public class PanelFormation : MonoBehaviour
{
}
