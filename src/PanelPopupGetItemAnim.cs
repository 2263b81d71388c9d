using UnityEngine;

/// <summary>
/// The "you got" pop-up for stack items, money, gems and elements: one line a reward until a tap
/// closes it.
/// </summary>
public class PanelPopupGetItemAnim : MonoBehaviour
{
	public const int ANIM_ITEM_TYPE_STACK_ITEM = 0;
	public const int ANIM_ITEM_TYPE_MONEY = 1;
	public const int ANIM_ITEM_TYPE_GEM = 2;
	public const int ANIM_ITEM_TYPE_ELEMENT = 3;

	public UILabel labelItems;

	// Example: (ANIM_ITEM_TYPE_MONEY, 0, 500) adds the line "Coins x500".
	public void Add(int animType, uint itemID, uint count)
	{
		string name;
		if (animType == ANIM_ITEM_TYPE_MONEY)
			name = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_COIN_HEADER");
		else if (animType == ANIM_ITEM_TYPE_GEM)
			name = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_GEM_HEADER");
		else
		{
			RTPItemCSV item = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(itemID);
			name = item != null ? item.Name : itemID.ToString();
		}
		labelItems.text = (string.IsNullOrEmpty(labelItems.text) ? "" : labelItems.text + "\n") + name + " x" + count;
	}

	void OnClick()
	{
		labelItems.text = string.Empty;
		gameObject.SetActive(false);
	}
}
