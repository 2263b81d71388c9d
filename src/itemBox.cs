using UnityEngine;

/// <summary>
/// One entry of the market list; ButtonMarketUse reads the shop item it shows.
/// </summary>
public class itemBox : MonoBehaviour
{
	public RTPChargeShop chargeShop;
}
