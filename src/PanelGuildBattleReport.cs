using UnityEngine;

public class PanelGuildBattleReport : MonoBehaviour
{
}
