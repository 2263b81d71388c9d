using UnityEngine;

public class clickmaterial : MonoBehaviour
{
	public UILabel labelName;
	public UITexture itemOutlook;

	public static clickmaterial InitMenu(GameObject parent, Vector3 localPos)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/clickmaterial"));
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPos;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<clickmaterial>();
	}

	public void SetMaterialData(RTPItemCSV itemCsv)
	{
		labelName.text = itemCsv.Name;
		Main.gImgManager.LoadPic(ImageManager.imagePathItem, itemCsv.Item_icon + ".png", itemOutlook);
	}
}
