public class RTPGuild : RTPGuild_Client
{
	// Seconds left on the guild buff and until the guild war starts; Player.Update counts both down.
	public uint		effectEndDeltaTime;
	public uint		warDeltaTime;

	// Filled by Player.CB_SynGuildMember from the member list.
	public string	leaderName;
	public uint		leaderUID;
	public string	assistantName;
	public uint		assistantUID;

	#region guild event
	public override void OnUpdateBuff(uint buffID, uint buffEndTime)
	{
		// Remaining seconds, as for nextBPRecover, which Player.Update counts down the same way.
		effectEndDeltaTime = buffEndTime;
	}

	public override void OnUpdateWarStartTime(uint warStartTime)
	{
		warDeltaTime = warStartTime;
	}
	#endregion
}
