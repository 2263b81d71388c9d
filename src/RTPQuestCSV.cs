/*
 * One quest-table row held as public fields. Quest_PreQuest is created as an empty list with each
 * row, so a quest with no prerequisite ids has an empty list rather than null.
 */
using System.Collections.Generic;

/// <summary>
/// One row of the quest table (RTPQuestData).
/// </summary>
public class RTPQuestCSV
{
	public uint Quest_Id;
	public uint Quest_Type;
	public uint Chapter_ID;
	public string Quest_Name;
	public uint Quest_Level;
	public uint Quest_ActionPointA;
	public uint Quest_CDTime;
	public uint Quest_Process;
	public List<uint> Quest_PreQuest = new List<uint>();
	public uint Quest_Target_Type;
	public uint Quest_Target_id;
	public uint Quest_ValueReward_money;
	public uint Quest_ValueReward_EXP;
	public uint Quest_ValueReward_GuildEXP;
	public uint Quest_Reward_Type;
	public uint Quest_Reward_id;
	public uint Quest_Enemy_id;
	public string Quest_Description;
}
