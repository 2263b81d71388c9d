using UnityEngine;

public class checkProductSelect : MonoBehaviour
{
	public RTPItemFusionCSV fusionData;
	public UICheckbox boxSelected;
	public UITexture itemOutlook;

	public static checkProductSelect InitMenu(GameObject parent, Vector3 localPos)
	{
		// TODO: Composite, challenges and the battle replay
		return null;
	}

	// Called by name through Invoke("OnClick", 0f) in PanelComposite.
	void OnClick()
	{
		// TODO: Composite, challenges and the battle replay
	}
}
