using UnityEngine;

public class PageGuildMission : MonoBehaviour
{
	public uint curMissionID;
}
