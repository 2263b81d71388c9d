// Stand-in for NGUI's UIAtlas: a sprite atlas, held by reference only.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
