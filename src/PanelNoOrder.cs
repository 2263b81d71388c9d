/*
 * An empty MonoBehaviour that gives its panel a component type and no behaviour.
 */
using UnityEngine;

public class PanelNoOrder : MonoBehaviour
{
}
