/*
 * An empty MonoBehaviour; its panel object carries the type and nothing runs.
 */
using UnityEngine;

public class PanelIntensityResult : MonoBehaviour
{
}
