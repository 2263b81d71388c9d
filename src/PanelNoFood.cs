/*
 * An empty MonoBehaviour; the panel object carries the type and nothing runs.
 */
using UnityEngine;

public class PanelNoFood : MonoBehaviour
{
}
