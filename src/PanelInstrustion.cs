/*
 * An empty MonoBehaviour: it gives its panel object a component type and no behaviour.
 */
using UnityEngine;

public class PanelInstrustion : MonoBehaviour
{
}
