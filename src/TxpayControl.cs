/*
 * Runs an in-app purchase through an Android Java plugin, using one shared instance.
 * PurchaseProduct creates the plugin object and sends the order. HandleTxpayIAPReply receives the
 * reply string and disposes that object, so it must follow a started purchase; it then reports the
 * result.
 */
using UnityEngine;

public class TxpayControl{
	AndroidJavaObject _plugin;
	
	static TxpayControl instance = new TxpayControl();
	public static TxpayControl sharedInstance {
		get {
			return instance;
		}
	}



	public void PurchaseProduct(RTPChargeShop itemData){

		if (_plugin != null) {
			_plugin.Dispose();
			_plugin = null;
		}
		
		var unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		playerActivityContext = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.valradex.RTOCardCN.testMain");
		
		if(pluginClass!=null)
		{
			_plugin = pluginClass.CallStatic<AndroidJavaObject>("instance");
			_plugin.Call("setContext",playerActivityContext);
			
			ServerList server = null;
			Main.gGlobal.gServerList.TryGetValue(Main.ServerName,out server);
			// The order is sent only if the current server name is in the server list.
			if(server!=null)
				_plugin.Call("PurchaseItem",itemData.chargebox_Name,itemData.chargebox_Description,"1",itemData.chargebox_BuyHprice.ToString(),itemData.chargebox_BuyHprice.ToString(),Main.gPlayer.gAccount.loginName,server.ID);		
		}

	}


	AndroidJavaObject playerActivityContext;	
	string retOrderID = "null";


	public void HandleTxpayIAPReply(string result)
	{
		_plugin.Dispose();
		_plugin = null;

		retOrderID = result;
		Debug.Log("CB_TxpayIAP result = " + result);

		// A null or empty reply counts as failure; any other text counts as success and refreshes
		// money.
		bool purchasefail = string.IsNullOrEmpty(result);
		if(purchasefail)
		{
			Main.instance.PluginShowPopUpBox("purchase fail");
		}
		else 
		{
			Main.instance.PluginShowPopUpBox("purchase success");
		}

		if(!purchasefail){
			Main.gPlayer.RefreshGMoney();		
		}
	}
}
