using UnityEngine;

public class PanelChapterCompleteAnim : MonoBehaviour
{
}
