using UnityEngine;
using Dradenia.Network;
using System.Collections.Generic;

public class PanelGuild : MonoBehaviour
{
	public PageGuildMission pageMission;

	public void InitPanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildLeaderUpdate(string leaderName)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildAssistantUpdate(string assistantName)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildAddMember(RTPGuildMember member)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildDeleteMember(uint memberUID)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void SetupGuildMemberList()
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildMissionCancel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildMissionRewardReceive(uint guildExp, uint bonusGuildExp, uint partnerID, uint itemID, byte rewardType)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildSearchResult(uint iRank, uint iTotalSize, NetGroup guildGrp)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildApplyReply(byte iResult)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildHistoryUpdate(uint iLastMsgNo, NetGroup histGrp)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildRemoveApplicant(uint targetID)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildBBSUpdate(byte iType, List<uint> timeVec, List<string> nameVec, List<string> msgVec)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildUpdateStoreItem(uint itemID, uint coolDown)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildApplyListUpdate(NetGroup applyGrp)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void GuildBattleHistoryUpdate(NetGroup battleHistoryGrp)
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
