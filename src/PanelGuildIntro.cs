using UnityEngine;

public class PanelGuildIntro : MonoBehaviour
{
}
