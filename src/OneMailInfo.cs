using UnityEngine;

public class OneMailInfo : MonoBehaviour
{
	public RTPMail data;
}
