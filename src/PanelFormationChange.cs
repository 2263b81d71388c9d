using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team editor, opened from the formation page for the attack or the defence team (Common.TEAM_*):
/// the team's formation and its seats (as many as the account's battleUnitCount) as sTeamFormationMap
/// holds them, each with its partner, weapon, armour and special card, and the formations of the table.
/// A tap on a seat's card opens the card list; the card picked there goes into that place (leaving any
/// other place of the team), or leaves it when it is there already, and ChangePosition sends the team's
/// four lists. A tap on a formation sends ChangeFormation. The team's sync shows the result.
/// </summary>
public class PanelFormationChange : MonoBehaviour
{
	public UILabel labelFormation;
	public UIGrid gridSlots;
	public UIGrid gridFormations;

	static readonly string[] Places = { "Partner", "Weapon", "Armor", "Special" };
	int m_TeamNo;
	int m_Slot;
	int m_Place;

	public void Show(int teamNo)
	{
		m_TeamNo = teamNo;
		Main.gUIManager.SwapPanel(gameObject);
	}

	// Built when shown and again on each team sync while it is open.
	void OnEnable()
	{
		Build();
		Player.gameEventTeamFormationSync += new System.Action(this.Build);
	}

	void OnDisable()
	{
		Player.gameEventTeamFormationSync -= new System.Action(this.Build);
	}

	void Build()
	{
		RTPTeamFormation team;
		Main.gPlayer.sTeamFormationMap.TryGetValue(m_TeamNo, out team);
		RTPFormationData formations = Main.gGlobal.gCSVManager.m_rtpFormationData;
		RTPFormationCSV formation = team != null ? formations.GetFormation(team.formationID) : null;
		labelFormation.text = string.Format(Text("MSG_TEAM_FORMATION"), Text("MSG_TEAM_NAME_" + m_TeamNo), formation != null ? formation.formation_Name : string.Empty);

		GOButton.ClearRows(gridSlots);
		for (int i = 0; i < Main.gPlayer.gAccount.battleUnitCount && i < Common.TEAM_POSITION_MAX; ++i)
		{
			for (int p = 0; p < Places.Length; ++p)
			{
				int slot = i, place = p;
				string card = CardName(team != null ? Cards(team)[p][i] : 0);
				GOButton.AddRow(gridSlots, "slot" + (i + 1) + Places[p], string.Format(Text("MSG_TEAM_SLOT"), Text("MSG_POSITION_" + (i + 1)), Text("MSG_TEAM_PLACE_" + p), card), () => PickCard(slot, place));
			}
		}
		gridSlots.Reposition();

		GOButton.ClearRows(gridFormations);
		foreach (RTPFormationCSV row in formations.m_formationDataMap.Values)
		{
			uint id = row.formation_id;
			GOButton.AddRow(gridFormations, "formation" + id, row.formation_Name, () => Main.gPlayer.ChangeFormation((byte)m_TeamNo, id));
		}
		gridFormations.Reposition();
	}

	static uint[][] Cards(RTPTeamFormation team)
	{
		return new uint[][] { team.teamPartner, team.teamWeapon, team.teamArmor, team.teamSpecial };
	}

	static string CardName(uint uid)
	{
		RTPPartner partner;
		RTPItem item;
		if (Main.gPlayer.sPartnerMap.TryGetValue(uid, out partner) && partner.partnerCsvInfo != null)
			return partner.partnerCsvInfo.Char_Name;
		if (Main.gPlayer.sItemMap.TryGetValue(uid, out item) && item.itemCsvInfo != null)
			return item.itemCsvInfo.Name;
		return Text("MSG_TEAM_SLOT_EMPTY");
	}

	// A seat's place: the card list picks its card, as the enhance screen's slots do.
	void PickCard(int slot, int place)
	{
		m_Slot = slot;
		m_Place = place;
		CardListShowTypeEnum showType = place == 0 ? CardListShowTypeEnum.SHOW_TYPE_CHAR_ALL : CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL;
		Main.gUIManager.SwapPanel(Main.gUIManager.panelCardGO);
		Main.gUIManager.panelCard.SetupCardList(true, m_TeamNo, slot, place, CardListModeEnum.FORMATION, showType, CardListSpecifiedItemTypeEnum.ITEM_NONE);
		Main.gUIManager.panelCard.RefreshMenu((int)showType);
		Main.gUIManager.panelCard.preUIPanel = gameObject;
	}

	// The card list's pick for the place tapped last.
	public void ChangeCard(SingleCard card)
	{
		RTPTeamFormation team;
		Main.gPlayer.sTeamFormationMap.TryGetValue(m_TeamNo, out team);
		uint uid = card.partnerInfo != null ? card.partnerInfo.UID : card.ItemInfo.UID;
		List<uint>[] lists = new List<uint>[Places.Length];
		for (int p = 0; p < lists.Length; ++p)
			lists[p] = new List<uint>(team != null ? Cards(team)[p] : new uint[Common.TEAM_POSITION_MAX]).ConvertAll(x => x == uid ? 0 : x);
		if (team == null || Cards(team)[m_Place][m_Slot] != uid)
			lists[m_Place][m_Slot] = uid;
		Main.gPlayer.ChangePosition((byte)m_TeamNo, lists[0], lists[1], lists[2], lists[3]);
	}

	static string Text(string key)
	{
		return Main.gGlobal.gCSVManager.m_stringTableData.Get(key);
	}
}
