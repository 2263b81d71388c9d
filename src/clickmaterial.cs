using UnityEngine;

public class clickmaterial : MonoBehaviour
{
	public static clickmaterial InitMenu(GameObject parent, Vector3 localPos)
	{
		// TODO: Composite, challenges and the battle replay
		return null;
	}

	public void SetMaterialData(RTPItemCSV itemCsv)
	{
		// TODO: Composite, challenges and the battle replay
	}
}
