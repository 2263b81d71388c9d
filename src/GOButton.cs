using UnityEngine;

/// <summary>
/// A button that calls onButtonClick when tapped.
/// </summary>
public class GOButton : MonoBehaviour
{
	public System.Action onButtonClick;

	void OnClick()
	{
		if (onButtonClick != null)
			onButtonClick();
	}

	/// <summary>
	/// A row of a list: a labelled button, named so that a tap can name it, under the grid.
	/// </summary>
	public static GOButton AddRow(UIGrid grid, string name, string text, System.Action onClick)
	{
		GameObject row = new GameObject(name);
		row.transform.parent = grid.transform;
		row.AddComponent<UILabel>().text = text;
		GOButton button = row.AddComponent<GOButton>();
		button.onButtonClick = onClick;
		return button;
	}

	public static void ClearRows(UIGrid grid)
	{
		Common.DestroyChildren(grid.transform);
		grid.transform.DetachChildren();
	}
}
