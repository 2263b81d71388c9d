/*
 * An empty MonoBehaviour: its popup object gets the type and no behaviour.
 */
using UnityEngine;

public class PanelMarketPopUp : MonoBehaviour
{
}
