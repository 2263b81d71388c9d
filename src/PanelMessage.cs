using UnityEngine;

/// <summary>
/// The message line. A message is "type|…": 0 plain text, 1 exp|bonus exp|money|bonus money of a
/// mission reward, 2 guild exp|bonus guild exp|guild money of a guild mission reward.
/// </summary>
public class PanelMessage : MonoBehaviour
{
	public UILabel labelMessage;

	public void SetMessage(string msg)
	{
		string[] parts = msg.Split('|');
		switch (parts[0])
		{
			case "0":
				labelMessage.text = parts[1];
				break;
			case "1":
				labelMessage.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MESSAGE_REWARD"), parts[1], parts[2], parts[3], parts[4]);
				break;
			case "2":
				labelMessage.text = string.Format(Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MESSAGE_GUILD_REWARD"), parts[1], parts[2], parts[3]);
				break;
			default:
				labelMessage.text = msg;
				break;
		}
	}
}
