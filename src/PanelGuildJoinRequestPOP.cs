using UnityEngine;

/// <summary>
/// One applicant of the guild, with the leader's accept and refuse buttons.
/// </summary>
public class PanelGuildJoinRequestPOP : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMsg;
	uint m_ApplicantUID;

	public void ShowApplicant(RTPGuildInvite apply)
	{
		m_ApplicantUID = apply.memberUID;
		labelName.text = apply.nickName;
		labelLevel.text = apply.LV.ToString();
		labelMsg.text = apply.msg;
		gameObject.SetActive(true);
	}

	// The answers; CB_GuildMemberFunction closes the pop-up.
	public void Accept()
	{
		Main.gPlayer.GuildMemberFunction(m_ApplicantUID, PanelGuild.MEMBER_ACCEPT);
	}

	public void Refuse()
	{
		Main.gPlayer.GuildMemberFunction(m_ApplicantUID, PanelGuild.MEMBER_REFUSE);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
