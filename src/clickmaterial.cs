using UnityEngine;

/// <summary>
/// One material of a recipe; a tap lists, in the PK list, the players who hold it.
/// </summary>
public class clickmaterial : MonoBehaviour
{
	public UILabel labelName;
	public UITexture itemOutlook;
	public uint itemID;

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
		itemID = itemCsv.Item_id;
		// Named after the item, so a tap can name the slot.
		name = "material" + itemID;
		labelName.text = itemCsv.Name;
		Main.gImgManager.LoadPic(ImageManager.imagePathItem, itemCsv.Item_icon + ".png", itemOutlook);
	}

	void OnClick()
	{
		Main.gUIManager.panelPKList.itemID = itemID;
		Main.gUIManager.SwapPanel(Main.gUIManager.panelPKListGO);
	}
}
