/// <summary>
/// Holds numeric codes as nested enums scoped by CommonEnum, plus one popup layer depth. Most enums
/// take implicit values counted from 0 in declaration order, so each member's number depends on its
/// position. A few are byte-backed or give explicit values. Because each enum is its own scope, the
/// same member name can appear in several with different numbers: ENUM_NO_PARTNER is 3 in
/// AddBattleSkillErr but 1 in DisposalPartnerErr, and so must be qualified by its enum.
/// </summary>
public class CommonEnum
{
    /// <summary>
    /// Static but neither const nor readonly, so any code can reassign this depth at runtime and
    /// later readers see the new value.
    /// </summary>
    public static int POPUP_LAYER=700;//dialogmanage depth+1
	// serverside enum define
	public enum AcceptFriendReplyEnum : byte{
		SUCCESS = 0,
		FAILURE_HAS_ALREADY_FRIEND = 1,
		FAILURE_SELF_OUT_OF_UPPER_LIMIT = 2,
		FAILURE_OTHER_OUT_OF_UPPER_LIMIT = 3, }
	;
	/// <summary>
	/// Implicit numbering puts ACTION_ERROR_TYPE_NULL at 0 and ACTION_ERROR_SEARCH_TOO_FREQ at 3;
	/// adding a member anywhere but the end renumbers every member after it.
	/// </summary>
	public enum ActionErrorType { 
		ACTION_ERROR_TYPE_NULL,
		ACTION_ERROR_TYPE_GENERAL,
		ACTION_ERROR_TYPE_UPGRADE,
		ACTION_ERROR_SEARCH_TOO_FREQ
	}
	public enum AddBattleSkillErr { 
		ENUM_NIL_ERR, 
		ENUM_PARTNER_BATTLE,
		ENUM_PARTNER_BROKEN,
		ENUM_NO_PARTNER,
		ENUM_ALREADY_EQUIP
	}
	public enum AddFriendFailEnum { 
		ENUM_ADD_FRIEND_ERR_NIL, 
		ENUM_ADD_FRIEND_OFFLINE, 
		ENUM_ADD_FRIEND_REJECT 
	}
	/// <summary>
	/// The explicit byte values leave 3 unused, so casting 3 yields an unnamed BattleType rather
	/// than an error.
	/// </summary>
	public enum BattleType : byte { 
		BATTLE_TYPE_PVP = 0,
		BATTLE_TYPE_SNATCH = 1,
		BATTLE_TYPE_CONTEST = 2,
		BATTLE_TYPE_GUILD =4,
		BATTLE_TYPE_GUILD_CONTEST=5
	}
	/// <summary>
	/// Success is 3, not 0: NIL is 0, LOGINNAME_ALREADY_EXISTS 1, NICKNAME_ALREADY_EXISTS 2, then
	/// SUCCESS, so success cannot be tested as zero.
	/// </summary>
	public enum CreateAccountResultEnum{
		CREATE_ACCT_NIL,
		CREATE_ACCT_LOGINNAME_ALREADY_EXISTS, 
		CREATE_ACCT_NICKNAME_ALREADY_EXISTS,
		CREATE_ACCT_SUCCESS,
		CREATE_ACCT_LOGINNAME_TOO_LONG,
		CREATE_ACCT_NICKNAME_TOO_LONG,
		CREATE_ACCT_LOGINNAME_INVALID,
		CREATE_ACCT_NICKNAME_INVALID,
		CREATE_ACCT_NO_LOGINNAME,
		CREATE_ACCT_NO_NICKNAME,
		CREATE_ACCT_NO_INVITER
	}
	public enum DisposalItemErr{
		ENUM_DISPOSAL_ITEM_ERR_NIL,
		ENUM_NO_ITEM
	}
	public enum DisposalPartnerErr{
		ENUM_DISPOSAL_PARTNER_ERR_NIL,
		ENUM_NO_PARTNER,
		ENUM_PARTNER_GUARD,
		ENUM_PARTNER_BATTLE,
		ENUM_PARTNER_EQUIP_ERR,
		ENUM_PARTNER_SKILL_ERR 
	}
	public enum EmergencyNotification{
		ENUM_EM_CALL_NIL,
		ENUM_EM_CALL_START,
		ENUM_EM_CALL_CLOSE,
		ENUM_EM_NOT_ENOUGH_STAMINA
	}
	public enum EquipItemErr{ 
		ENUM_EQUIP_NIL_ERR, 
		ENUM_NO_PARTNER, 
		ENUM_GUARD_BATTLE, 
		ENUM_PARTNER_NO_LIFE, 
		ENUM_BAGFULL_FAIL_UNEQUIP, 
		ENUM_INCORRECT_UNEQUIP_ITEM,
		ENUM_INCORRECT_UNEQUIP_ITEM_TYPE,
		ENUM_INCORRECT_EQUIP_TYPE
	}
	public enum LuckyDrawItemType{
		ENUM_TYPE_NIL,
		ENUM_ITEM_TYPE,
		ENUM_PARTNER,
		ENUM_EXP
	}
	/// <summary>
	/// Has no nil member; MAIL_ITEM_NOT_EXIST takes 0 and MAIL_SEND_SUCCESS is 3.
	/// </summary>
	public enum MailReplyEnum{
		MAIL_ITEM_NOT_EXIST,
		MAIL_SELF_SENT_ERROR, 
		MAIL_BOX_FULL, 
		MAIL_SEND_SUCCESS, 
		MAIL_SEND_FAIL, 
		MAIL_RECEIVER_NOT_VAILD
	}
	public enum NewTerritoryGuardErr{
		ENUM_NEW_GUARD_ERR_NIL,
		ENUM_NO_PARTNER,
		ENUM_PARTNER_BATTLE,
		ENUM_PARTNER_NO_LIFE ,
		ENUM_PARTNER_GUARD_IN_OTHER_TERRITORY, 
		ENUM_NO_TERRITORY,
		ENUM_TERRITORY_IN_BATTLE
	}
	/// <summary>
	/// Values are explicit and not consecutive; no member has the value 3.
	/// </summary>
	public enum PRODUCT_TYPE {
		RECOMMEND =0,
		TBG =1,
		ITEM =2,
		GEM =5, 
		MAX_PRODUCT_TYPE =4 
	};
	public enum PartnerLuckyDrawErr{ 
		ENUM_ERR_NIL,
		ENUM_NO_AWARD,
		ENUM_NOT_ENOUGH_STAMINA,
		ENUM_FULL_PARTNER_BAG,
		ENUM_FULL_ITEM_BAG ,
		ENUM_NO_PARTNERS_ADD_EXP
	}
	
	/// <summary>
	/// Counting from ENUM_ERR_NIL at 0, ENUM_REACH_MAX_ITEMS_CAP is 6 and ENUM_EXCEED_ITEM_PAGE_CAP
	/// is 16.
	/// </summary>
	public enum PurchaseErrEnum{
		ENUM_ERR_NIL,
		ENUM_NOT_ENOUGH_MONEY, 
		ENUM_NO_PARTNER,
		ENUM_NO_ITEM,
		ENUM_INVALID_PURCHASE_ID,
		ENUM_ITEMBAG_FULL,
		ENUM_REACH_MAX_ITEMS_CAP,
		ENUM_REACH_MAX_PARTNERS_CAP,
		ENUM_REACH_MAX_BATTLEITEM_CAP,
		ENUM_REACH_MAX_STAMINA_CAP,
		ENUM_STMAINA_ALREADY_FULL,
		ENUM_PARTNER_BAG_FULL,
		ENUM_PARTNER_LIFE_ALREADY_FULL,
		ENUM_NO_TERRITORY,
		ENUM_EQUIP_ENDURANCE_ALREADY_FULL,
		ENUM_ITEM_LOCK,
		ENUM_EXCEED_ITEM_PAGE_CAP
	}
	/// <summary>
	/// ENUM_INVALID_TYPE holds 0, the default value of an unset field of this type; ENUM_SWAP_CARD
	/// is 13.
	/// </summary>
	public enum PurchaseType{
		ENUM_INVALID_TYPE ,
		ENUM_ITEM ,
		ENUM_MAX_ITEM,
		ENUM_MAX_PARTNER ,
		ENUM_MAX_BATTLE_ITEM ,
		ENUM_MAX_STAMINA ,
		ENUM_STAMINA_RECOVERY ,
		ENUM_EGG ,
		ENUM_PARTNER_LIFE_RECOVER_FULL_PRICE,
		ENUM_PARTNER_LIFE_RECOVER_DISCOUNT,
		ENUM_EQUIP_ENDURANCE_RECOVER_FULL_PRICE ,
		ENUM_EQUIP_ENDURANCE_RECOVER_DISCOUNT , 
		ENUM_UPGRADE_SUCESS_CHANCE_UP, 
		ENUM_SWAP_CARD 
	}
	
	public enum RandomEnemyAttackResultEnum{
		RANDOM_ENEMY_ATTACK_RESULT_SUCCESS,
		RANDOM_ENEMY_ATTACK_RESULT_ENEMY_HAS_CONQUERED , 
		RANDOM_ENEMY_ATTACK_RESULT_ENEMY_HAS_EXPIRED , 
		RANDOM_ENEMY_ATTACK_RESULT_COMMAND_NOT_ENOUGH , 
		RANDON_ENEMY_ATTACK_RESULT_DISCOVERER_IS_NOT_FRIEND,
		RANDOM_ENEMY_ATTACK_RESULT_GENERAL_ERROR, 
		RANDOM_ENEMY_ATTACK_RESULT_HELPER_NOT_FOUND
	}
	public enum RandomEnemyBattleStateEnum{
		RANDOM_ENEMY_BATTLE_STATE_UNFIGHT ,
		RANDOM_ENEMY_BATTLE_STATE_FIGHTING ,
		RANDOM_ENEMY_BATTLE_STATE_CONQUER ,
		RANDOM_ENEMY_BATTLE_STATE_DEFEAT
	}
	public enum RankType { 
		ENUM_SUB_NIL, 
		ENUM_battle, 
		ENUM_reputation, 
		ENUM_brother, 
		ENUM_territory
	}
	/// <summary>
	/// ENUM_TOTAL_RANKING_TYPE is 5, equal to the count of members declared before it.
	/// </summary>
	public enum RankingTypeEnum{
		ENUM_NIL_TYPE,
		ENUM_PARTNER_LV_RANK,
		ENUM_PARTNER_SIZE_RANK,
		ENUM_ACCUM_TERR_PTS_RANK,
		ENUM_TERR_SIZE_RANK,
		ENUM_TOTAL_RANKING_TYPE
	}
	public enum RecoverEquipErr{
		ENUM_RECOVER_NIL_ERROR,
		ENUM_NO_TERRITORY,
		ENUM_NO_MONEY,
		ENUM_NO_NEED
	}
	public enum RecoverPartnerErr{
		ENUM_RECOVER_NIL_ERROR,
		ENUM_NO_TERRITORY,
		ENUM_NO_MONEY,
		ENUM_NO_NEED
	}
	
	/// <summary>
	/// Byte-backed like AcceptFriendReplyEnum, with SUCCESS also 0.
	/// </summary>
	public enum RequestFriendReplyEnum : byte{
		SUCCESS=0,
		FAILURE_HAS_ALREADY_REQUEST = 1,
		FAILURE_OUT_OF_UPPER_LIMIT = 2,
	}
	public enum TerritoryColourCodeEnum { 
		ENUM_NIL_COLOR, 
		ENUM_GANGSTER_1_RED, 
		ENUM_GANGSTER_1_RED_PLAYER, 
		ENUM_GANGSTER_2_BLUE, 
		ENUM_GANGSTER_2_BLUE_PLAYER, 
		ENUM_GANGSTER_MIX_YELLOW, 
		ENUM_NEUTRAL_GREY, 
		ENUM_PLAYER_CONTROL_GREEN
	}
	public enum TerritoryLuckyDrawErr{
		ENUM_ERR_NIL,
		ENUM_NO_AWARD,
		ENUM_NOT_ENOUGH_TERRITORY_POINTS,
		ENUM_FULL_PARTNER_BAG,
		ENUM_FULL_ITEM_BAG,
		ENUM_NO_PARTNERS_ADD_EXP,
		ENUM_NO_TERRITORY
	}
	public enum TerritoryPKSubTypeEnum{
		ENUM_SUB_NIL,
		ENUM_SUB_PLAYER_TERR,
		ENUM_SUB_EVENT_TERR
	}
	public enum TerritoryTypeEnum{ 
		ENUM_NIL_TERR_TYPE, 
		ENUM_NPC_TRAINING_TERR, 
		ENUM_PLAYER_PK_TERR,
		ENUM_OPEN_FOR_OCCUPY_TERR,
		ENUM_VIRGIN_LAND,
		ENUM_TERRITORY_CLOSE
	}
	/// <summary>
	/// The explicit values 0 to 8 match declaration order, so reordering members leaves each number
	/// unchanged.
	/// </summary>
	public enum UpgradeCardResultEnum{
		UPGRADE_CARD_SUCCESS= 0,
		UPGRADE_CARD_FAIL_ERROR = 1,
		UPGRADE_CARD_FAIL_NO_MONEY = 2,
		UPGRADE_CARD_FAIL_NO_CARD  = 3,
		UPGRADE_CARD_FAIL_MAX  = 4,
		UPGRADE_CARD_FAIL_USING  = 5,
		UPGRADE_CARD_FAIL_CARD_LOCKED  = 6,
		UPGRADE_CARD_FAIL_CARD_CANNOT_AWAKE  = 7,
		UPGRADE_CARD_FAIL_CARD_AWAKE_ITEM_NOT_ENOUGH  = 8
	}
	 public enum UpgradeItemErr {
		ENUM_NIL_ERR, 
		ENUM_UPGRADE_UNSUCCESSFUL, 
		ENUM_NO_UPGRADE_ITEM, 
		ENUM_ALREADY_HIGHEST_LV, 
		ENUM_UPGRADE_TOOL_ERR, 
		ENUM_UPGRADE_ITEM_BROKEN,
		ENUM_NO_MONEY
	}
	public enum UpgradeSkillErr{
		ENUM_NIL_ERR,
		ENUM_UPGRADE_UNSUCCESSFUL,
		ENUM_FAIL_TO_DISCARD_OLD_SKILL,
		ENUM_FAIL_TO_DISCARD_UPGRADE_TOOL,
		ENUM_PARTNER_IN_BATTLE_STATE,
		ENUM_NO_MONEY
	}
	
	/// <summary>
	/// ENUM_TOTAL_REPORT is 5, following the five members numbered 0 to 4.
	/// </summary>
	public enum WarReportUpdateStatusEnum{
		ENUM_NIL,
		ENUM_LOST_BATTLE,
		ENUM_WIN_BATTLE, 
		ENUM_CHALLENGER, 
		ENUM_PUBLIC_REPORT, 
		ENUM_TOTAL_REPORT
	}
}
