using UnityEngine;

/// <summary>
/// One entry of the market list; ButtonMarketUse reads the shop item it shows. Its buy button pays
/// real-money boxes through the payment plug-in and the others with GO coins on the server.
/// </summary>
public class itemBox : MonoBehaviour
{
	public RTPChargeShop chargeShop;
	public UILabel labelName;
	public UILabel labelPrice;
	public UILabel labelOwned;

	public void SetData(RTPChargeShop shop)
	{
		chargeShop = shop;
		labelName.text = shop.chargebox_Name;
		bool cash = shop.chargebox_BuyHprice > 0;
		labelPrice.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get(cash ? "MSG_MARKET_PRICE_CASH" : "MSG_MARKET_PRICE_GOCOIN"), cash ? shop.chargebox_BuyHprice : shop.chargebox_BuyGprice);
	}

	// The count held of an item product, kept current as uses and buys change it.
	void Update()
	{
		if (Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(chargeShop.chargebox_ProductID) == null)
			return;
		RTPStackItem item;
		Main.gPlayer.sStackItemMap.TryGetValue(chargeShop.chargebox_ProductID, out item);
		labelOwned.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_OWNED") + (item != null ? item.stack : 0);
	}

	void Buy()
	{
		if (chargeShop.chargebox_BuyHprice > 0)
		{
			TxpayControl.sharedInstance.PurchaseProduct(chargeShop);
			return;
		}
		Main.ShowWaitingPanel(5);
		Main.gPlayer.BuyItemsInChangeShop(chargeShop.chargebox_ListID);
	}
}
