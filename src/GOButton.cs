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
}
