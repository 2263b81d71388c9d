public class RTPItem : RTPItem_Client
{
	public RTPItemCSV	itemCsvInfo;
	public int[]		teamStatus = new int[Common.MAX_TEAM_NUM];
	public int			itemStatus;

	/// <summary>
	/// origPosition is a 1-based slot position; zero is reserved for "resting".
	/// </summary>
	public void SetStatusRest(int teamID, int origPosition)
	{
		// Only clears the slot the item still holds; a newer position in that team is kept.
		if (teamStatus[teamID] == origPosition)
		{
			UpdateTeamStatus(teamID, 0);
		}
	}

	public void UpdateTeamStatus(int teamID, int newPosition)
	{
		teamStatus[teamID] = newPosition;
		UpdateSortStatus();
	}

	void UpdateSortStatus()
	{
		// Same sort key as RTPPartner.partnerStatus: team * 10 + slot, smallest nonzero wins, zero
		// when the item is in no team.
		itemStatus = 0;
		for (int i = 0; i < Common.MAX_TEAM_NUM; ++i)
		{
			if (teamStatus[i] == 0) continue;
			int curStatus = i * 10 + teamStatus[i];
			if (itemStatus == 0 || curStatus < itemStatus)
			{
				itemStatus = curStatus;
			}
		}
	}

	public void ReloadPic()
	{
		itemCsvInfo = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(item_id);
	}

	#region item event
	public override void OnUpdateInfo(uint item_id)
	{
		itemCsvInfo = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(item_id);
	}
	#endregion
}
