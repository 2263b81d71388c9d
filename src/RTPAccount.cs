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

	public override void CB_AddValueResult(byte result, string receiptKey)
	{
		// TODO: Mail, market, payment, share reward, daily reward, level-up, profile, settings and music
	}
	#endregion
}
