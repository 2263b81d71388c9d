using UnityEngine;

public class PanelShare : MonoBehaviour
{
}
