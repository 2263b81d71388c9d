// Stand-in for Unity's AndroidJavaObject, the bridge to the Android payment plug-in. There is no Java side:
// calls do nothing, except that the plug-in's PurchaseItem answers unpaid at once, as the plug-in answers
// through UnitySendMessage: "CB_TxpayIAP" to the object "Main" with an empty order id. It never pays unless a
// test sets PurchaseReply (stand-in only, not Unity API) to an order id.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public static string PurchaseReply = "";

		public void Call(string methodName, params object[] args)
		{
			GameObject receiver = methodName == "PurchaseItem" ? GameObject.Find("Main") : null;
			if (receiver != null)
				receiver.SendMessage("CB_TxpayIAP", PurchaseReply);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Inert<T>(fieldName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Inert<T>(methodName);
		}

		// A Java object result is another inert object (so calls on it do nothing), anything else the default.
		static T Inert<T>(string name)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(name);
			return default(T);
		}

		public void Dispose()
		{
		}
	}
}
