using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The card list. In INTENSIFY mode it picks the card to enhance (a tap hands it over at once) or the
/// cards to use up (taps check them, Confirm hands them over); in FORMATION mode a tap hands the card to
/// the team editor. Opened from the tab bar it is the card
/// storage (STORAGE mode): a tap shows the card's info, and after Sell taps check cards and Confirm
/// sells them. Cards are sorted by sortOption and sortType; tabIndex is a CardListShowTypeEnum (1 items,
/// 3 partners).
/// </summary>
public class PanelMenuCardList : MonoBehaviour
{
	public bool isLoading;
	public SortCardOptionEnum sortOption;
	public SortTypeEnum sortType = SortTypeEnum.FIRST;
	public GameObject preUIPanel;
	public UIGrid gridCards;
	public UILabel labelHeader;
	public UILabel labelSelected;

	CardListModeEnum m_Mode;
	CardListShowTypeEnum m_ShowType;
	bool m_SelectMainCard;
	int m_Tab;
	readonly List<uint> m_Picked = new List<uint>();

	public void SetupCardList(bool selectMainCard, int teamNo, int slot, int place, CardListModeEnum mode, CardListShowTypeEnum showType, CardListSpecifiedItemTypeEnum itemType)
	{
		m_SelectMainCard = selectMainCard;
		m_Mode = mode;
		m_ShowType = showType;
		m_Picked.Clear();
		if (mode == CardListModeEnum.STORAGE)
			labelHeader.text = Text(selectMainCard ? "MSG_CARD_LIST_STORAGE" : "MSG_CARD_LIST_PICK_SELL");
		else if (mode == CardListModeEnum.FORMATION)
			labelHeader.text = Text("MSG_CARD_LIST_PICK_TEAM");
		else
			labelHeader.text = Text(selectMainCard ? "MSG_CARD_LIST_PICK_MAIN" : "MSG_CARD_LIST_PICK_SACRIFICE");
	}

	// The tab bar opens the storage; the enhance screen's slots set the list up again right after.
	void OnEnable()
	{
		SetupCardList(true, 0, 0, 0, CardListModeEnum.STORAGE, CardListShowTypeEnum.SHOW_TYPE_ALL, CardListSpecifiedItemTypeEnum.ITEM_NONE);
		RefreshMenu((int)CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL);
	}

	bool IsItemTab()
	{
		return m_Tab == (int)CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL || m_Tab == (int)CardListShowTypeEnum.SHOW_TYPE_ITEM_NOWAR;
	}

	public void RefreshMenu(int tabIndex)
	{
		isLoading = true;
		m_Tab = tabIndex;
		Common.DestroyChildren(gridCards.transform);
		gridCards.transform.DetachChildren();

		SingleCard main = Main.gUIManager.panelIntensity.mainCard;
		List<KeyValuePair<RTPPartner, RTPItem>> cards = new List<KeyValuePair<RTPPartner, RTPItem>>();
		if (IsItemTab())
		{
			foreach (RTPItem item in Main.gPlayer.sItemMap.Values)
				if (item.itemCsvInfo != null && (m_SelectMainCard || m_Mode == CardListModeEnum.STORAGE || main == null || main.ItemInfo == null || main.ItemInfo.UID != item.UID))
					cards.Add(new KeyValuePair<RTPPartner, RTPItem>(null, item));
		}
		else
		{
			foreach (RTPPartner partner in Main.gPlayer.sPartnerMap.Values)
				if (partner.partnerCsvInfo != null && (m_SelectMainCard || m_Mode == CardListModeEnum.STORAGE || main == null || main.partnerInfo == null || main.partnerInfo.UID != partner.UID))
					cards.Add(new KeyValuePair<RTPPartner, RTPItem>(partner, null));
		}
		m_Picked.RemoveAll(uid => !cards.Exists(c => Uid(c) == uid));

		// ONLY keeps the cards that match the option; the others are ordered by its key.
		if (sortType == SortTypeEnum.ONLY)
			cards.RemoveAll(c => SortKey(c) == 0);
		int sign = sortType == SortTypeEnum.ASCEND ? 1 : -1;
		cards.Sort((a, b) => SortKey(a) != SortKey(b) ? sign * SortKey(a).CompareTo(SortKey(b)) : Uid(a).CompareTo(Uid(b)));
		foreach (KeyValuePair<RTPPartner, RTPItem> c in cards)
		{
			SingleCard card = SingleCard.InitMenu(gridCards.gameObject, Vector3.zero);
			card.partnerInfo = c.Key;
			card.ItemInfo = c.Value;
			card.name = "card" + Uid(c);
			card.onClick = OnCardClick;
			card.showOutlook();
			card.SetCheckBoxEnable(!m_SelectMainCard);
			card.checkBox.isChecked = m_Picked.Contains(Uid(c));
		}
		gridCards.Reposition();
		UpdateSelected();
		isLoading = false;
	}

	static uint Uid(KeyValuePair<RTPPartner, RTPItem> c)
	{
		return c.Key != null ? c.Key.UID : c.Value.UID;
	}

	long SortKey(KeyValuePair<RTPPartner, RTPItem> c)
	{
		RTPPartner p = c.Key;
		RTPItem i = c.Value;
		switch (sortOption)
		{
			case SortCardOptionEnum.IN_USE_CARD: return (p != null ? p.partnerStatus : i.itemStatus) != 0 ? 1 : 0;
			case SortCardOptionEnum.CARD_RECEIVE_TIME: return Uid(c);
			case SortCardOptionEnum.CARD_ID: return p != null ? p.partner_id : i.item_id;
			case SortCardOptionEnum.CARD_PRECIOUSNESS: return p != null ? p.partnerCsvInfo.Char_Rare : i.itemCsvInfo.Item_rare;
			case SortCardOptionEnum.CARD_LEVEL: return p != null ? p.LV : i.LV;
			case SortCardOptionEnum.GENERAL_FORCE: return p != null ? p.base_STR : i.base_STR;
			case SortCardOptionEnum.GENERAL_INTELLIGENCE: return p != null ? p.base_INT : i.base_INT;
			case SortCardOptionEnum.GENERAL_ARMY_SIZE: return p != null ? p.base_ARMS : i.base_ARMS;
			case SortCardOptionEnum.NONE: return 0;
		}
		// Infantry, pikemen, cavalry and archers are army types 0..3.
		return p != null && p.partnerCsvInfo.Char_Arms == sortOption - SortCardOptionEnum.GENERAL_INFANTRY ? 1 : 0;
	}

	void OnCardClick(SingleCard card)
	{
		if (m_SelectMainCard && m_Mode == CardListModeEnum.STORAGE)
		{
			if (card.partnerInfo != null)
				Main.gUIManager.panelPartnerDetail.Show(card.partnerInfo);
			else
				Main.gUIManager.panelItemDetail.Show(card.ItemInfo);
			return;
		}
		if (m_Mode == CardListModeEnum.FORMATION)
		{
			Main.gUIManager.SwapPanel(preUIPanel);
			Main.gUIManager.panelFormationChange.ChangeCard(card);
			return;
		}
		if (m_SelectMainCard)
		{
			Main.gUIManager.panelIntensity.ChangeCard(card);
			Main.gUIManager.SwapPanel(preUIPanel);
			return;
		}
		uint uid = card.partnerInfo != null ? card.partnerInfo.UID : card.ItemInfo.UID;
		if (!m_Picked.Remove(uid))
			m_Picked.Add(uid);
		card.checkBox.isChecked = m_Picked.Contains(uid);
		UpdateSelected();
	}

	void UpdateSelected()
	{
		labelSelected.text = m_SelectMainCard ? string.Empty : string.Format(Text("MSG_CARD_LIST_SELECTED"), m_Picked.Count);
	}

	// The sell button: the cards tapped next are checked, and Confirm sells them.
	public void Sell()
	{
		SetupCardList(false, 0, 0, 0, CardListModeEnum.STORAGE, m_ShowType, CardListSpecifiedItemTypeEnum.ITEM_NONE);
		RefreshMenu(m_Tab);
	}

	// The confirm button: sells the checked cards in the storage; otherwise hands them to the enhance
	// screen and goes back to it.
	public void Confirm()
	{
		if (m_Mode == CardListModeEnum.STORAGE)
		{
			Player player = Main.gPlayer;
			player.sellPartnerCardLists.Clear();
			player.sellItemCardLists.Clear();
			(IsItemTab() ? player.sellItemCardLists : player.sellPartnerCardLists).AddRange(m_Picked);
			player.SellCard(player.sellPartnerCardLists, player.sellItemCardLists);
			return;
		}
		List<PartnerCardInfo> partners = new List<PartnerCardInfo>();
		List<ItemCardInfo> items = new List<ItemCardInfo>();
		foreach (uint uid in m_Picked)
		{
			RTPPartner partner;
			RTPItem item;
			if (!IsItemTab() && Main.gPlayer.sPartnerMap.TryGetValue(uid, out partner))
				partners.Add(new PartnerCardInfo { info = partner, csv_info = partner.partnerCsvInfo });
			else if (IsItemTab() && Main.gPlayer.sItemMap.TryGetValue(uid, out item))
				items.Add(new ItemCardInfo { info = item, csv_info = item.itemCsvInfo });
		}
		Main.gUIManager.SwapPanel(preUIPanel);
		Main.gUIManager.panelIntensity.ChangeSacrificeCard(partners.Count > 0 ? partners : null, items.Count > 0 ? items : null);
	}

	// The back button.
	public void Back()
	{
		Main.gUIManager.SwapPanel(preUIPanel);
	}

	// The sort button: the sort options of this list's mode and shown type.
	public void ShowSortPanel()
	{
		Main.gUIManager.panelSortCardGO.SetActive(true);
		Main.gUIManager.panelSortCard.InitPanel(m_Mode, m_ShowType, (CardListShowTypeEnum)m_Tab);
		Main.gUIManager.panelSortCard.ShowPanel();
	}

	// The sort panel's pick.
	public void SortBy(SortCardOptionEnum option, SortTypeEnum type)
	{
		sortOption = option;
		sortType = type;
		RefreshMenu(m_Tab);
	}

	/// <summary>
	/// Cards were deleted or changed: the list is built again while it is open.
	/// </summary>
	public void Refresh()
	{
		if (gameObject.activeInHierarchy)
			RefreshMenu(m_Tab);
	}

	static string Text(string key)
	{
		return Main.gGlobal.gCSVManager.m_stringTableData.Get(key);
	}
}
