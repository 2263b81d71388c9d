using UnityEngine;

public class PanelPartnerDetail : MonoBehaviour
{
}
