using UnityEngine;

public class OneGuildRanking : MonoBehaviour
{
	public static OneGuildRanking Create(GameObject parent)
	{
		// TODO: Friends, guild ranking and the guild panels
		return null;
	}

	public void SetupRanking(uint uid, uint rank, string name, ushort level, uint memberSize, uint memberMaxSize)
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
