using UnityEngine;

public class PanelMenuCardList : MonoBehaviour
{
	public bool isLoading;
	public SortCardOptionEnum sortOption;
	public SortTypeEnum sortType;
	public GameObject preUIPanel;

	public void SetupCardList(bool flag, int value1, int value2, int value3, CardListModeEnum mode, CardListShowTypeEnum showType, CardListSpecifiedItemTypeEnum itemType)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void RefreshMenu(int tabIndex)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void Refresh()
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}
}
