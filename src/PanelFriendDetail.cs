using UnityEngine;

public class PanelFriendDetail : MonoBehaviour
{
}
