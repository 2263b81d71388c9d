using UnityEngine;

/// <summary>
/// One row of a guild list: rank, name, level and members.
/// </summary>
public class OneGuildRanking : MonoBehaviour
{
	public UILabel labelRank;
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelMemberNum;
	// The guild of a guild-list row (PanelGuildList sets it).
	public RTPGuild guild;

	public static OneGuildRanking Create(GameObject parent)
	{
		GameObject row = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneGuildRanking"), Vector3.zero, Quaternion.identity);
		row.transform.parent = parent.transform;
		return row.GetComponent<OneGuildRanking>();
	}

	public void SetupRanking(uint uid, uint rank, string name, ushort level, uint memberSize, uint memberMaxSize)
	{
		labelRank.text = rank.ToString();
		labelName.text = name;
		labelLevel.text = level.ToString();
		labelMemberNum.text = memberSize + "/" + memberMaxSize;
	}

	// A tap on a guild-list row opens the guild's intro.
	void OnClick()
	{
		if (guild != null)
			Main.gUIManager.panelGuildIntro.ShowGuild(guild);
	}
}
