using UnityEngine;

public class PanelPopupGetItemAnim : MonoBehaviour
{
	public const int ANIM_ITEM_TYPE_STACK_ITEM = 0;
	public const int ANIM_ITEM_TYPE_MONEY = 1;
	public const int ANIM_ITEM_TYPE_GEM = 2;
	public const int ANIM_ITEM_TYPE_ELEMENT = 3;
}
