/*
 * An empty MonoBehaviour; its panel object carries this type and nothing runs.
 */
using UnityEngine;

public class PanelStopWar : MonoBehaviour
{
}
