/*
 * Uses the clicked market box's product when the player's stack holds at least one, playing a
 * sound; otherwise it shows a not-enough-items popup.
 */
using UnityEngine;

public class ButtonMarketUse : MonoBehaviour
{
	public itemBox box;

	private uint ENEGRY_ITEM_KONG_CHENG_JI_PRODUCT_ID = 2300700;//恐城計的PRODUCT_ID
	private uint ENEGRY_ITEM_STOP_WAR_PRODUCT_ID = 2300600;


	private void OnClick()
	{
		RTPStackItem item;
		Main.gPlayer.sStackItemMap.TryGetValue(box.chargeShop.chargebox_ProductID, out item);
		if (item != null && item.stack > 0)
		{
			if (box.chargeShop.chargebox_ProductID == ENEGRY_ITEM_KONG_CHENG_JI_PRODUCT_ID || box.chargeShop.chargebox_ProductID == ENEGRY_ITEM_STOP_WAR_PRODUCT_ID)
			{
				// For the two energy products, remaining stop-war time blocks use: the product ID
				// is kept as the pending target and a two-button warning popup appears instead.
				if (Main.gPlayer.gAccount.stopWarDeltaTime > 0)
				{
					Main.gPlayer.targetChargeShopItemID = box.chargeShop.chargebox_ProductID;
					string str = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_STOP_WAR_TIME_OVERFLOW"), box.chargeShop.chargebox_Name);
					Main.ShowPopUpBox2Button(str, 12, false, null, null);
					return;
				}
			}
			Main.gPlayer.UseItem(box.chargeShop.chargebox_ProductID);
			Main.playSound("Audio/rtp_sfx25");
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_NOT_ENOUGH_ITEM_COUNT"), 0, null);
		}
	}
}
