using UnityEngine;

public class GOButton : MonoBehaviour
{
	public System.Action onButtonClick;
}
