using UnityEngine;
using Dradenia.Network;

/// <summary>
/// The market page: one itemBox a charge-shop box, asked from the server each time the page opens.
/// </summary>
public class PanelMarket : MonoBehaviour
{
	public UIGrid gridProduct;

	void OnEnable()
	{
		Main.gPlayer.RequestChargeShopList();
	}

	public void InitProduct(NetGroup chargeShopData)
	{
		Common.DestroyChildren(gridProduct.transform);
		for (int i = 0; i < chargeShopData.GetCount(); i++)
		{
			RTPChargeShop chargeShop = (RTPChargeShop)chargeShopData.GetChild(i);
			GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/itemBox"), Vector3.zero, Quaternion.identity);
			// Named after the box, so a tap can name the row.
			row.name = "itemBox" + chargeShop.chargebox_ListID;
			itemBox box = row.GetComponent<itemBox>();
			box.SetData(chargeShop);
			row.GetComponent<ButtonMarketUse>().box = box;
			row.transform.parent = gridProduct.transform;
		}
		gridProduct.Reposition();
	}
}
