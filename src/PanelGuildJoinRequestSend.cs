using UnityEngine;

public class PanelGuildJoinRequestSend : MonoBehaviour
{
}
