using Dradenia.Network;

public class RTPFriend : RTPFriend_Client
{
	#region friend event
	public override void OnUpdateLV(ushort LV)
	{
		UpdateFriendDisplay();
	}

	public override void OnUpdateRenown(uint renown)
	{
		UpdateFriendDisplay();
	}

	// The friend list's row of this friend shows the new values; the detail reads them when it opens.
	void UpdateFriendDisplay()
	{
		if (Main.gUIManager != null && Main.gUIManager.panelFriendList != null)
		{
			Main.gUIManager.panelFriendList.UpdateFriendData(this);
		}
	}
	#endregion
}
