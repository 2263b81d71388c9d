/*
 * Instantiates one product row from its prefab under a parent at a given position. The caller must
 * set fusionData before Start, which runs before the row's first frame and uses it for the
 * object's name and label. A click checks the box and hands the recipe to the composite panel's
 * SetupPanel.
 */
using UnityEngine;

public class checkProductSelect : MonoBehaviour
{
	public RTPItemFusionCSV fusionData;
	public UICheckbox boxSelected;
	public UITexture itemOutlook;
	public UILabel labelName;

	public static checkProductSelect InitMenu(GameObject parent, Vector3 localPos)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/checkProductSelect"));
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPos;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<checkProductSelect>();
	}

	void Start()
	{
		name = "checkProductSelect" + fusionData.item_id;
		labelName.text = fusionData.item_Name;
	}

	// Called by name through Invoke("OnClick", 0f) in PanelComposite, and by a tap on the row.
	void OnClick()
	{
		boxSelected.isChecked = true;
		Main.gUIManager.panelComposite.SetupPanel(fusionData);
	}
}
