using UnityEngine;
using Dradenia.Network;

public class PanelMarket : MonoBehaviour
{
	public void InitProduct(NetGroup chargeShopData)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
}
