using UnityEngine;

public class PanelAlbum : MonoBehaviour
{
}
