using UnityEngine;

public class RTPAccount : RTPAccount_Client
{
	// Seconds left until the stop-war protection ends; Player.Update counts it down each second.
	public uint stopWarDeltaTime;

	#region account event
	public override void OnUpdateStopWarTime(uint StopWarTime)
	{
		// The server sends the remaining seconds, as it does for the food and command recovery
		// timers that Player.Update counts down the same way.
		stopWarDeltaTime = StopWarTime;
	}

	// The server's answer to a paid order (receiptKey); result 0 is success. The new GO coins come with the account sync.
	public override void CB_AddValueResult(byte result, string receiptKey)
	{
		Debug.Log("CB_AddValueResult " + result + " " + receiptKey);
		Main.ShowPopUpBox(Main.gGlobal.gCSVManager.m_stringTableData.Get(result == 0 ? "MSG_ADD_VALUE_SUCCESS" : "MSG_ADD_VALUE_FAILURE"));
	}
	#endregion
}
