/*
 * Plain enums shared across the game for mail, card lists and sorting, formations, fights,
 * rankings, player status, rewards, popups and the newbie tutorial. Several reserve -1 as an
 * invalid or none value so that valid members start at zero. Several end in a count member equal
 * to the number of valid members.
 */
using UnityEngine;

/// <summary>
/// MAX_MAIL_CATEGORY is 3, the number of valid categories counted from 0, since INVALID_CATEGORY is
/// -1.
/// </summary>
public enum MailCategory
{
    INVALID_CATEGORY = -1,
    BATTLE_HISTORY = 0,
    SYSTEM_MESSAGE,
    PLAYER_MESSAGE,
    MAX_MAIL_CATEGORY
}

public enum BossRecordCategory
{
    INVALID_CATEGORY = -1,
    BOSS_RECORD_UNCOMPLETE = 0,
    BOSS_RECORD_FINISHED,
    MAX_BOSS_RECORD_CATEGORY
}

/// <summary>
/// Implicit values run 0 to 4, so SYSTEM_MESSAGE is 4 here but 1 in MailCategory; the two enums
/// don't share numbering.
/// </summary>
public enum MailType
{
    PLAYE_MESSAGE, //玩家间发的
    BATTLE_REPORT, //战报       
    FUNCTION_MESSAGE, //有其他用途的邮件          
    FRIEND_REQUEST, //好友申请
    SYSTEM_MESSAGE
}


public enum SortTypeEnum
{
    NONE = -1,
    ONLY,
    FIRST,
    ASCEND, 
    DESCEND,
}

public enum CardListModeEnum
{
    FORMATION = 0,
    INTENSIFY = 1,
    STORAGE = 2,
    COLLECTION = 3
}

public enum CardListShowTypeEnum
{
    SHOW_TYPE_ALL,
    SHOW_TYPE_ITEM_ALL,
    SHOW_TYPE_ITEM_NOWAR,
    SHOW_TYPE_CHAR_ALL,
    SHOW_TYPE_CHAR_NOWAR
}

/// <summary>
/// ITEM_NONE follows the five item types, with value 5.
/// </summary>
public enum CardListSpecifiedItemTypeEnum
{
    ITEM_REST,
    ITEM_ATK,
    ITEM_DEF,
    ITEM_SPEC,
    ITEM_ATK_DEF,
    ITEM_NONE
};

public enum FunctionCardTypeEnum
{
    REMOVE,
    NEXT_PAGE,
    PERVIOUS_PAGE,
    LOCK
}

/// <summary>
/// SORT_CARD_OPTION_NUM is 12, counting the options 0 to 11 after NONE.
/// </summary>
public enum SortCardOptionEnum
{
    NONE = -1,
    IN_USE_CARD = 0,
    CARD_RECEIVE_TIME,
    CARD_ID,
    CARD_PRECIOUSNESS,
    CARD_LEVEL,
    GENERAL_FORCE,
    GENERAL_INTELLIGENCE,
    GENERAL_ARMY_SIZE,
    GENERAL_INFANTRY,
    GENERAL_PIKEMAN,
    GENERAL_CAVALRY,
    GENERAL_ARCHER,
    SORT_CARD_OPTION_NUM,
};

public enum Item_Position_Enum
{
    REST = 0,
    ATK,
    DEF,
    SPECIAL,
};

/// <summary>
/// Values 0 to 3 line up with REST, ATK, DEF and SPECIAL in Item_Position_Enum, and typeCount is 4.
/// </summary>
public enum FORMATION_CARD_TYPE
{
    POSITION = 0,
    ATK,
    DEF,
    SPEC,
    typeCount
};

public enum FightTypeEnum
{
    PVP = 0,
    thief = 1,
    contest = 2
}

public enum RankValueType
{
    renow = 0,
    point = 1,
    event_renow = 2,
}

public enum PKListModeEnum
{
    NORMAL = 0,
    THIEF,
}

public enum PlayerStatusEnum
{
    InDisconnect = 0,
    InConnect = 1,
    InRegister = 2,
    InLogin = 3,
    InShop = 4,
    InCreateCharacter = 5,
    InHall = 6,
    InMap = 7,
    InMetroStation = 8,
    InBattle = 9,
    InLuckyDraw = 10,
    InTerritoryManager = 11,
    InItemManager = 12,
    InSkillManager = 13,
    InTerritoryList = 14,
    InUpdateFace = 15,
    InRank = 16,
    InSetting = 17,
    InRecord = 18
};

/// <summary>
/// INVALID is 9, after NIL and the eight bonus kinds.
/// </summary>
public enum RewardBonusType
{
    NIL = 0,
    DOUBLE_MONEY,
    DOUBLE_EXP,
    CARD_GET,
    ENEMY,
    BOSS,
    PAGE_GET,
    DOUBLE_RESOURCE,
    ELEMENT_GET,
    INVALID
};

/// <summary>
/// Without an access modifier this top-level enum is internal, so it is visible only in its own
/// assembly.
/// </summary>
enum FRIEND_MENU_MODE
{
    NORMAL_MODE,
    SEARCH_MODE,
}

public enum IntensifyAnimTypeEnum
{
    LEVEL_UP,
    PARTNER_STAR_UP,
    PARTNER_AWAKE,
    AnimTypeCount
}

/// <summary>
/// Only 0 means OK; every other value names a refusal reason.
/// </summary>
public enum PK_REQUEST_CODE
{
    PK_REQUEST_CODE_OK = 0,
    PK_REQUEST_CODE_FAIL_NOT_FRIEND = 1,
    PK_REQUEST_CODE_FAIL_PROTECT_TIME = 2,
    PK_REQUEST_CODE_FAIL_DAILY_LIMIT = 3,
    PK_REQUEST_CODE_NOT_ENOUGH_COMMAND = 4,
    PK_REQUEST_CODE_NOT_IN_SAME_GUILD = 5
}

/// <summary>
/// Values are explicit and contiguous from 0 to 20, so a new reason at 21 keeps them contiguous.
/// </summary>
public enum PopupMessageReason
{
    NONE = 0,				// 拿來當初始值用的。
    FIGHT_WHEN_STOP_WAR = 1,	// 你已更換防禦卡片, 將不能攻擊。
    SELL_CARD = 2,	// 消耗屬性卡以強化此卡? 五星和六星卡片不能用來強化。
    ENHANCE_CARD_WITH_VIP = 3,	// 是否使用VIP恢復所有的指令次數, 以強化強化卡片?
    CARD_REINCARNATION = 4, // 卡片轉生時候的彈出選項
    CARD_AWAKE = 5, // 卡片矯神時候的彈出選項

    WRONG_VERSION = 6, // 版本號不對話出升級到最新版本的彈出框
    SERVER_OFF = 7, // 不能連接到服務器

    UPDATE_RESOURCE_INGAME = 8, // IG的時候認到更新的提示
    UPDATE_RESOURCE_LOGIN = 9, // 登陸畫面確認到更新的提示

    ANDROID_LEAVE_GAME = 10,

    SAME_ACCOUNT_LOGIN = 11, // 在別處登陸的提示

    STOP_WAR_TIME_OVERFLOW = 12, // 在戰爭時間

    SERVER_LIST_FAILURE = 13,
    VERSION_PHP_FAILURE = 14,
    IMG_ASSET_BUNDLE_FAILURE = 15,

    CSV_ASSET_BUNDLE_FAILURE = 16,

    REVIEW_INDICATE = 17, // 向玩家發出评分指示

    RESET_STORY = 18,
    DELETE_ATTACHMENT_MAIL = 19,

    DELETE_ALL_READ_MAIL = 20
};

/// <summary>
/// NO_TUTORIAL is 0, and the actions follow implicitly as 1 to 10, with SNATCH_RESULT last.
/// </summary>
public enum NewbieActionEnum
{
    NO_TUTORIAL = 0,
    DO_FIRST_QUEST,
    DO_SECOND_QUEST,
    DO_THIRD_QUEST,
    REQUEST_OBLATION_CARDS,
    REQUEST_NEWBIE_PK_LIST,
    REQUEST_NEWBIE_PK_PREDICT,
    REQUEST_NEWBIE_PK_RESULT,
    REQUEST_NEWBIE_SNATCH_LIST,
    REQUEST_NEWBIE_SNATCH_PREDICT,
    REQUEST_NEWBIE_SNATCH_RESULT
};
