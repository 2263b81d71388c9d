using UnityEngine;

public class PanelGuildSelectGuardList : MonoBehaviour
{
	public void AddMember(RTPGuildMember member)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void DeleteMember(uint memberUID)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void SetupList()
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void hidePanel()
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
