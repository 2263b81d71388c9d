using UnityEngine;

public class AddFriendInfo : MonoBehaviour
{
	public static AddFriendInfo CreateInfo(GameObject parentGrid)
	{
		// TODO: Friends, guild ranking and the guild panels
		return null;
	}

	public void InitWithData(RTPAccount account)
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
