/*
 * Handles a click by clearing the intensify panel's sacrifice selection, swapping to the card
 * panel in intensify mode sorted by in-use cards, and recording the intensify panel as the one to
 * return to.
 */
using UnityEngine;

public class buttonSelectUpgradeCard : MonoBehaviour
{
    void OnClick()
    {
        Main.gUIManager.panelIntensity.ChangeSacrificeCard(null, null);
        Main.gUIManager.SwapPanel(Main.gUIManager.panelCardGO);
        Main.gUIManager.panelCard.SetupCardList(false, 0, 0, 0, CardListModeEnum.INTENSIFY, CardListShowTypeEnum.SHOW_TYPE_ALL, CardListSpecifiedItemTypeEnum.ITEM_NONE);

        bool noPartner = Main.gUIManager.panelIntensity.mainCard.partnerInfo == null;
        // A main card without partner info opens the item tab; one with partner info opens the
        // character tab.
        int menuSelectedIndex = noPartner ? (int)CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL : (int)CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL;
        Main.gUIManager.panelCard.sortOption = SortCardOptionEnum.IN_USE_CARD;
        Main.gUIManager.panelCard.sortType = SortTypeEnum.FIRST;
        Main.gUIManager.panelCard.RefreshMenu(menuSelectedIndex);
        Main.gUIManager.panelCard.preUIPanel = Main.gUIManager.panelIntensityGO;

    }
}
