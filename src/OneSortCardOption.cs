using UnityEngine;

/// <summary>
/// One row of the sort panel: the option's name and two checkboxes. Yes/no options (in use, army
/// types) offer "first" and "only"; the others "ascending" and "descending". Checking one sorts the
/// card list and closes the panel.
/// </summary>
public class OneSortCardOption : MonoBehaviour
{
	public UICheckbox checkBoxOne;
	public UICheckbox checkBoxTwo;
	public UILabel labelOption;
	public UILabel labelOne;
	public UILabel labelTwo;

	SortCardOptionEnum m_Option;
	SortTypeEnum m_TypeOne;
	SortTypeEnum m_TypeTwo;

	public static GameObject CreateOption(GameObject parent)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/OneSortCardOption") as GameObject, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		return go;
	}

	public void SetupWithOption(SortCardOptionEnum option)
	{
		m_Option = option;
		name = option.ToString();
		bool yesNo = option == SortCardOptionEnum.IN_USE_CARD || option >= SortCardOptionEnum.GENERAL_INFANTRY;
		m_TypeOne = yesNo ? SortTypeEnum.FIRST : SortTypeEnum.ASCEND;
		m_TypeTwo = yesNo ? SortTypeEnum.ONLY : SortTypeEnum.DESCEND;
		labelOption.text = Text("MSG_SORT_CARD_OPTION_" + (int)option);
		labelOne.text = Text("MSG_SORT_TYPE_" + m_TypeOne);
		labelTwo.text = Text("MSG_SORT_TYPE_" + m_TypeTwo);
		checkBoxOne.onStateChange = on => Picked(on, m_TypeOne);
		checkBoxTwo.onStateChange = on => Picked(on, m_TypeTwo);
	}

	void Picked(bool on, SortTypeEnum type)
	{
		if (!on)
			return;
		Main.gUIManager.panelCard.SortBy(m_Option, type);
		Main.gUIManager.panelSortCard.HidePanel();
	}

	public void ResetOption()
	{
		checkBoxOne.isChecked = false;
		checkBoxTwo.isChecked = false;
	}

	static string Text(string key)
	{
		return Main.gGlobal.gCSVManager.m_stringTableData.Get(key);
	}
}
