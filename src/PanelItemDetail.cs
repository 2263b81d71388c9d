using UnityEngine;

/// <summary>
/// An item card's info, opened by a tap in the card storage: the card as its syncs leave it (its
/// lock button is the card's Lock). A tap closes it.
/// </summary>
public class PanelItemDetail : MonoBehaviour
{
	public SingleCard card;

	public void Show(RTPItem item)
	{
		gameObject.SetActive(true);
		card.UpdateInfo(item);
	}

	void Update()
	{
		card.needUpdate = true;
	}

	void OnClick()
	{
		gameObject.SetActive(false);
	}
}
