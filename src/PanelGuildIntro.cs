using UnityEngine;

/// <summary>
/// A guild of the guild list: its name, level, members and description, with an apply button.
/// </summary>
public class PanelGuildIntro : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMemberNum;
	public UILabel labelInfo;
	RTPGuild m_Guild;

	public void ShowGuild(RTPGuild guild)
	{
		m_Guild = guild;
		labelName.text = guild.name;
		labelLevel.text = guild.level.ToString();
		labelMemberNum.text = guild.memberSize + "/" + guild.memberMaxSize;
		labelInfo.text = guild.info;
		gameObject.SetActive(true);
	}

	// The apply button opens the application form for this guild.
	public void Apply()
	{
		gameObject.SetActive(false);
		Main.gUIManager.panelGuildJoinRequestSend.ShowGuild(m_Guild);
	}

	public void HidePanel()
	{
		gameObject.SetActive(false);
	}
}
