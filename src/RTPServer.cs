/// <summary>
/// Client-side handlers that react to server updates for partners, random enemies, team formations
/// and stacked items. When a formation slot changes, the previous partner and items are released
/// from that team position, the new ones are marked as placed there, and a static event reports the
/// team and slot. Each partner keeps its position per team and folds these into one sortable
/// number. Enemy HP or battle-state changes refresh the boss panels, and a rise in a stack count
/// posts a pickup message.
/// </summary>
public class RTPPartner : RTPPartner_Client
{
	public static string urlPath = "http://203.0.113.10/";
	public static string imagePath = "RTP/charImg/";

	public UnityEngine.GUITexture	gtexture;
	public RTPPartnerCSV			partnerCsvInfo;
    public int[]                    teamStatus = new int[Common.MAX_TEAM_NUM];
    public int                      partnerStatus;

    /// <summary>
    /// Clears the entry only if the partner still holds origPosition in that team, so releasing an
    /// old slot never wipes a newer placement.
    /// </summary>
    public void SetStatusRest(int teamID, int origPosition)
	{
        if (teamStatus[teamID] == origPosition)
        {
            UpdateTeamStatus(teamID, 0);
        }
    }
    
    public void UpdateTeamStatus(int teamID, int newPosition)
    {
        teamStatus[teamID] = newPosition;
        UpdateSortStatus();
    }

    private void UpdateSortStatus()
    {
        // A team entry of 0 means not placed; the result stays 0 only if the partner is in no
        // team.
        partnerStatus = 0;
        for (int i = 0; i < Common.MAX_TEAM_NUM; ++i)
        {
            if (teamStatus[i] == 0) continue;
            // Example: teamStatus {0, 3, 1} gives 13 for team 1 and 21 for team 2, so
            // partnerStatus becomes 13, the lowest team index winning.
            var curStatus = i * 10 + teamStatus[i];
            if (partnerStatus == 0 || curStatus < partnerStatus)
            {
                partnerStatus = curStatus;
            }
        }
    }

	public void ReloadPartnerCard()
	{
		// Re-reads the CSV row from the inherited partner_id field.
		partnerCsvInfo = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData (partner_id);
	}

	#region partner event
    public override void OnUpdateInfo(uint partner_id)
	{
		// Uses the parameter, which hides the inherited partner_id field of the same name.
		partnerCsvInfo = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData (partner_id);
	}

    public override void OnUpdateLV(ushort LV)
    {

    }

    public override void OnUpdateExp(uint exp)
    {

    }

    public override void OnUpdateNextLVexp(uint nextLVexp)
    {

    }
    
    public override void OnUpdateAttribute(uint base_STR, uint base_INT, uint base_ARMS)
    {

    }
    #endregion
}

public class RTPPreFightResult : RTPPreFightResult_Client
{
	void Start ()
	{
	}
	
	void Update ()
	{
	}
}

public class RTPRandomEnemy : RTPRandomEnemy_Client
{
    public override void OnUpdateMobHP(uint curHp, uint maxHp)
    {
        UpdateRandomEnemyDisplay();
    }

    public override void OnUpdateBattleState(byte battleState)
    {
        UpdateRandomEnemyDisplay();
    }

    void UpdateRandomEnemyDisplay()
    {
        // The detail panel refreshes only while its GameObject is active; the list refreshes
        // whenever it exists, keyed by this enemy's UID.
        if (Main.gUIManager.panelBossDetail != null && Main.gUIManager.panelBossDetailGO.activeSelf)
        {
            Main.gUIManager.panelBossDetail.UpdateData(this);
        }

        if (Main.gUIManager.panelBossList != null)
        {
            Main.gUIManager.panelBossList.UpdateBossData(UID, this);
        }
    }
}

public class RTPRandomEnemyRecord : RTPRandomEnemyRecord_Client
{
}

public class RTPTeamFormation : RTPTeamFormation_Client
{
    /// <summary>
    /// Last UIDs reported for each slot, indexed by slot position minus one; 0 marks an empty slot.
    /// </summary>
    public uint[] teamPartner = new uint[Common.TEAM_POSITION_MAX];
    public uint[] teamWeapon = new uint[Common.TEAM_POSITION_MAX];
    public uint[] teamArmor = new uint[Common.TEAM_POSITION_MAX];
    public uint[] teamSpecial = new uint[Common.TEAM_POSITION_MAX];

    public static event System.Action<byte, int> gameEventTeamFormationSlotUpdated;

    public override void OnUpdateTeamSlot1(uint partnerUID1, uint weaponUID1, uint armorUID1, uint specialUID1)
    {
        UpdateTeamSlot(Common.CARD_POSITION_CAPTAIN, partnerUID1, weaponUID1, armorUID1, specialUID1);
    }

    public override void OnUpdateTeamSlot2(uint partnerUID2, uint weaponUID2, uint armorUID2, uint specialUID2)
    {
        UpdateTeamSlot(Common.CARD_POSITION_VICE_LEFT, partnerUID2, weaponUID2, armorUID2, specialUID2);
    }

    public override void OnUpdateTeamSlot3(uint partnerUID3, uint weaponUID3, uint armorUID3, uint specialUID3)
    {
        UpdateTeamSlot(Common.CARD_POSITION_VICE_RIGHT, partnerUID3, weaponUID3, armorUID3, specialUID3);
    }

    public override void OnUpdateTeamSlot4(uint partnerUID4, uint weaponUID4, uint armorUID4, uint specialUID4)
    {
        UpdateTeamSlot(Common.CARD_POSITION_BACKUP_LEFT, partnerUID4, weaponUID4, armorUID4, specialUID4);
    }

    public override void OnUpdateTeamSlot5(uint partnerUID5, uint weaponUID5, uint armorUID5, uint specialUID5)
    {
        UpdateTeamSlot(Common.CARD_POSITION_BACKUP_RIGHT, partnerUID5, weaponUID5, armorUID5, specialUID5);
    }

    void UpdateTeamSlot(int slotPos, uint partnerUID, uint weaponUID, uint armorUID, uint specialUID)
    {
        var idx = slotPos - 1;
        // The stored UIDs are read here before the arrays are overwritten below, so the release
        // always targets the previous occupant.
        UpdatePartnerTeamInfo(slotPos, teamPartner[idx], partnerUID);
        UpdateItemTeamInfo(slotPos, teamWeapon[idx], weaponUID);
        UpdateItemTeamInfo(slotPos, teamArmor[idx], armorUID);
        UpdateItemTeamInfo(slotPos, teamSpecial[idx], specialUID);

        teamPartner[idx] = partnerUID;
        teamWeapon[idx] = weaponUID;
        teamArmor[idx] = armorUID;
        teamSpecial[idx] = specialUID;

        // Static, so every formation instance raises the same event with its team number and the
        // 1-based slot.
        if (gameEventTeamFormationSlotUpdated != null)
        {
            gameEventTeamFormationSlotUpdated(teamNo, slotPos);
        }
    }

    void UpdatePartnerTeamInfo(int teamPos, uint origPartner, uint newPartner)
    {
        // Release runs before assignment, so a partner kept in the same slot is first reset to 0
        // and then set back to this position.
        if (origPartner != 0)
        {
            RTPPartner partner = null;
            Main.gPlayer.sPartnerMap.TryGetValue(origPartner, out partner);
            if (partner != null)
            {
                partner.SetStatusRest(teamNo, teamPos);
            }
        }
        if (newPartner != 0)
        {
            RTPPartner partner = null;
            Main.gPlayer.sPartnerMap.TryGetValue(newPartner, out partner);
            if (partner != null)
            {
                partner.UpdateTeamStatus(teamNo, teamPos);

                // Only the captain slot of the attack team refreshes the player's cached leader.
                if (teamNo == Common.TEAM_ATTACK && teamPos == Common.CARD_POSITION_CAPTAIN)
                {
                    Main.gPlayer.leaderCache = partner;
                }
            }
        }
    }

    void UpdateItemTeamInfo(int teamPos, uint origItem, uint newItem)
    {
        if (origItem != 0)
        {
            RTPItem item = null;
            Main.gPlayer.sItemMap.TryGetValue(origItem, out item);
            if (item != null)
            {
                item.SetStatusRest(teamNo, teamPos);
            }
        }
        if (newItem != 0)
        {
            RTPItem item = null;
            Main.gPlayer.sItemMap.TryGetValue(newItem, out item);
            if (item != null)
            {
                item.UpdateTeamStatus(teamNo, teamPos);
            }
        }
    }
}

public class RTPStackItem : StackItem_Client
{
    public RTPItemCSV itemData;
    public uint pre_stack;

    public void ReloadData()
    {
        itemData = Main.gGlobal.gCSVManager.m_rtpItemData.GetRTPItemData(stackItem_id);
    }

    #region RTPStackItem event
    public override void OnUpdateStack(uint stack)
    {
        // pre_stack starts at 0, so the first positive count shows the message if item data is
        // loaded; e.g. 2 to 5 posts it, 5 to 3 does not.
        if (pre_stack < stack && itemData != null && itemData.Item_type != 4)
        {
            // Combines the localized MSG_GOT text with the item name inside the message panel's
            // formatting tags.
            string msg = "0|[00DD00]" + Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_GOT") + " " + itemData.Name + "[-]";
            Main.gUIManager.panelMessage.SetMessage(msg);
        }
        pre_stack = stack;
    }
    #endregion
}

public class UpgradeInfo : UpgradeInfo_Client
{

}
