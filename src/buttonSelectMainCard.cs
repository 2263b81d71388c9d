using UnityEngine;

/// <summary>
/// The "tap to choose" slots of the enhance screen: open the card list to pick the card to enhance
/// (showType: partners or items).
/// </summary>
public class buttonSelectMainCard : MonoBehaviour
{
	public CardListShowTypeEnum showType = CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL;

	void OnClick()
	{
		Main.gUIManager.SwapPanel(Main.gUIManager.panelCardGO);
		Main.gUIManager.panelCard.SetupCardList(true, 0, 0, 0, CardListModeEnum.INTENSIFY, showType, CardListSpecifiedItemTypeEnum.ITEM_NONE);
		Main.gUIManager.panelCard.RefreshMenu((int)showType);
		Main.gUIManager.panelCard.preUIPanel = Main.gUIManager.panelIntensityGO;
	}
}
