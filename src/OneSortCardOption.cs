using UnityEngine;

public class OneSortCardOption : MonoBehaviour
{
	public UICheckbox checkBoxOne;
	public UICheckbox checkBoxTwo;

	public static GameObject CreateOption(GameObject parent)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
		return null;
	}

	public void SetupWithOption(SortCardOptionEnum option)
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}

	public void ResetOption()
	{
		// TODO: Cards: the card list, sort options, enhance, star-up and awake with their result screen
	}
}
