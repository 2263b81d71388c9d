using UnityEngine;

public class OneFriendInfo : MonoBehaviour
{
	public RTPFriend data;

	public static OneFriendInfo CreateInfo(GameObject parentGrid)
	{
		// TODO: Friends, guild ranking and the guild panels
		return null;
	}

	public void InitWithData(RTPFriend friend)
	{
		// TODO: Friends, guild ranking and the guild panels
	}

	public void UpdateFriendData(RTPFriend friend)
	{
		// TODO: Friends, guild ranking and the guild panels
	}
}
