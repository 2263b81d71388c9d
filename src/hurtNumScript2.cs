using UnityEngine;

public class hurtNumScript2 : MonoBehaviour
{
	public static hurtNumScript2 InitMenu(GameObject parent, Vector3 localPos)
	{
		// TODO: Composite, challenges and the battle replay
		return null;
	}

	public void SetHurtNum(int hurtNum)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
