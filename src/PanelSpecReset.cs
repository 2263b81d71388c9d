/*
 * An empty MonoBehaviour: it marks its panel object with a type and does nothing.
 */
using UnityEngine;

public class PanelSpecReset : MonoBehaviour
{
}
