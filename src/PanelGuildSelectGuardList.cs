using UnityEngine;

/// <summary>
/// The pop-up that picks a guard among the guild's members: one row a member.
/// </summary>
public class PanelGuildSelectGuardList : MonoBehaviour
{
	public UIGrid memberGrid;

	public void AddMember(RTPGuildMember member)
	{
		PanelGuild.SetRow(memberGrid, member.memberUID, PanelGuild.MemberText(member));
		memberGrid.Reposition();
	}

	public void DeleteMember(uint memberUID)
	{
		PanelGuild.RemoveRow(memberGrid, memberUID);
	}

	public void SetupList()
	{
		PanelGuild.ClearRows(memberGrid);
		foreach (RTPGuildMember member in Main.gPlayer.sGuildMemberMap.Values)
			PanelGuild.SetRow(memberGrid, member.memberUID, PanelGuild.MemberText(member));
		memberGrid.Reposition();
	}

	public void hidePanel()
	{
		gameObject.SetActive(false);
	}
}
