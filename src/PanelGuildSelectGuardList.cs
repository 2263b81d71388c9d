using UnityEngine;

/// <summary>
/// The pop-up that picks a guard among the guild's members: one row a member; a tap makes the
/// member the guard of the post it was opened for.
/// </summary>
public class PanelGuildSelectGuardList : MonoBehaviour
{
	public UIGrid memberGrid;
	byte m_Post;

	// The member list may have come before the panels were made.
	void OnEnable()
	{
		SetupList();
	}

	public void ShowPost(byte post)
	{
		m_Post = post;
		gameObject.SetActive(true);
	}

	public void AddMember(RTPGuildMember member)
	{
		AddRow(member);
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
			AddRow(member);
		memberGrid.Reposition();
	}

	// CB_GuildChangeDefPost closes the pop-up.
	void AddRow(RTPGuildMember member)
	{
		uint uid = member.memberUID;
		PanelGuild.SetRow(memberGrid, uid, PanelGuild.MemberText(member)).onButtonClick = () => Main.gPlayer.GuildChangeDefPost(uid, m_Post);
	}

	public void hidePanel()
	{
		gameObject.SetActive(false);
	}
}
