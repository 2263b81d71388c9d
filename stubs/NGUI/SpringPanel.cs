// Stand-in for NGUI's SpringPanel: the panel's spring scroll; only switched off by the code.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}
