using UnityEngine;

/// <summary>
/// One of the sort panel's two type checkboxes (partners, items): a tap, while its collider is on,
/// shows that type in the card list and its sort options.
/// </summary>
public class CheckBoxShowTypeSelection : MonoBehaviour
{
	public CardListShowTypeEnum showType;

	void OnClick()
	{
		if (!GetComponent<BoxCollider>().enabled)
			return;
		GetComponent<UICheckbox>().isChecked = true;
		Main.gUIManager.panelCard.RefreshMenu((int)showType);
		Main.gUIManager.panelSortCard.DisplayTypeUpdated(showType);
	}
}
