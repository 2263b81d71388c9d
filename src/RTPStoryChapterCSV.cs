/*
 * One story-chapter row. System supplies DateTime for the start and end days and DayOfWeek for the
 * weekday. A DayOfWeek has no empty value and defaults to Sunday, so hasWeekDay beside it tells
 * whether a weekday is set.
 */
using System;

/// <summary>
/// One story chapter (RTPStoryChapterData).
/// </summary>
public class RTPStoryChapterCSV
{
	public uint Chapter_ID;
	public uint Chapter_Type;
	public string Chapter_Name;
	public uint Chapter_ReqMinLevel;
	public uint Chapter_ReSetDay;
	public uint Chapter_ReSetSkip;
	public uint Chapter_Reward_id;
	public DateTime Chapter_StartDay;
	public DateTime Chapter_EndDay;
	public bool hasWeekDay;
	public DayOfWeek Chapter_WeekDay;
}
