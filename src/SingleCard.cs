using UnityEngine;

/// <summary>
/// One card (a partner or an item) as the card list, the card's info, the enhance screen and its result
/// screen show it: name, level and lock labels and a check mark. A tap is handed to onClick.
/// </summary>
public class SingleCard : MonoBehaviour
{
	public RTPPartner partnerInfo;
	public RTPItem ItemInfo;
	public bool needUpdate;
	public UIDragObject dragObject;
	public GameObject singleCardGO;
	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelLock;
	public UICheckbox checkBox;
	// Set by whoever lists the card (the card list); null for cards that only show.
	public System.Action<SingleCard> onClick;

	public static SingleCard InitMenu(GameObject parent, Vector3 localPos)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/UI/SingleCard") as GameObject, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPos;
		go.transform.localScale = new Vector3(1f, 1f, 1f);
		SingleCard card = go.GetComponent<SingleCard>();
		card.singleCardGO = go;
		return card;
	}

	void Start()
	{
		showOutlook();
	}

	void Update()
	{
		// The result screen asks for the card's new state once its server update has arrived.
		if (needUpdate)
		{
			needUpdate = false;
			RTPPartner partner;
			RTPItem item;
			if (partnerInfo != null && Main.gPlayer.sPartnerMap.TryGetValue(partnerInfo.UID, out partner))
				partnerInfo = partner;
			if (ItemInfo != null && Main.gPlayer.sItemMap.TryGetValue(ItemInfo.UID, out item))
				ItemInfo = item;
			showOutlook();
		}
	}

	void OnClick()
	{
		if (onClick != null)
			onClick(this);
	}

	public void showOutlook()
	{
		if (partnerInfo != null && partnerInfo.partnerCsvInfo != null)
			SetText(partnerInfo.partnerCsvInfo.Char_Name, partnerInfo.LV, partnerInfo.safeLock);
		else if (ItemInfo != null && ItemInfo.itemCsvInfo != null)
			SetText(ItemInfo.itemCsvInfo.Name, ItemInfo.LV, ItemInfo.safeLock);
	}

	void SetText(string name, ushort lv, byte safeLock)
	{
		labelName.text = name;
		labelLevel.text = "Lv " + lv;
		labelLock.text = safeLock != 0 ? Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_CARD_LOCKED") : string.Empty;
	}

	// The info's lock button: asks the server to lock the card, or to unlock it when locked. The card's
	// sync brings the new state.
	public void Lock()
	{
		if (partnerInfo != null)
			Main.gPlayer.SafeLockCard(partnerInfo.UID, (byte)Common.CardType.CARD_TYPE_PARTNER, partnerInfo.safeLock == 0);
		else if (ItemInfo != null)
			Main.gPlayer.SafeLockCard(ItemInfo.UID, (byte)Common.CardType.CARD_TYPE_ITEM, ItemInfo.safeLock == 0);
	}

	public void SetCheckBoxEnable(bool enable)
	{
		checkBox.gameObject.SetActive(enable);
	}

	public void UpdateInfo(RTPPartner partner)
	{
		partnerInfo = partner;
		showOutlook();
	}

	public void UpdateInfo(RTPItem item)
	{
		ItemInfo = item;
		showOutlook();
	}

	// A card of the table only (the rebirth slots show which partners will be used up).
	public void SetInfo(RTPPartnerCSV partnerCsv)
	{
		labelName.text = partnerCsv.Char_Name;
		labelLevel.text = string.Empty;
	}
}
