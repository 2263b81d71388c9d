using System;

// One entry of the game calendar (Player.CB_SynEventTime).
public class RTPEvent
{
	public uint		type;
	public DateTime	startTime;
	public DateTime	endTime;
	public bool		isStarted;
}
