/*
 * Shared game-wide settings: screen size, save-slot limits, platform and version strings, server
 * endpoints, team and card-slot indices, and reward and card enums. It also has one helper that
 * clears a transform's children. Other code reads the static fields directly, and the fields that
 * are not const can be reassigned at runtime.
 */
using UnityEngine;

public class Common
{
    public const int RESOLUTION_WIDTH = 960;
    public const int RESOLUTION_HEIGHT = 640;

    public static string SavedTraKeyPrefix = "SavedTra_";
    public static int MaxSavedTraCount = 5;

    public static string platform = "android";

    public static string location = "cn";

	public static string gameVer = "4.2.03";
	/// <summary>
	/// ver holds the digits of gameVer without its dots, so change the two together.
	/// </summary>
	public static string ver = "4203";

    public static string serverListURL = "http://patch.game.example/RTPServerList.php";
    public static string gatewayURL = "http://patch.game.example/RTPGateway.php";
    public static string eventBannerURL = "http://images.example/photo/EventGift_001.jpg";
    
	/// <summary>
	/// Valid team indices run from 0 to MAX_TEAM_NUM - 1, and -1 means no team.
	/// </summary>
	public static int TEAM_ATTACK = 0;
	public static int TEAM_DEFEND = 1;
	public static int MAX_TEAM_NUM = 2;
	public static int TEAM_INVALID = -1;

	public static int MAX_CARD_SELECTED = 20;

	/// <summary>
	/// Position 0 is off the team and positions 1 to 5 are on it, so TEAM_POSITION_MAX is the
	/// highest on-team value.
	/// </summary>
	public static int CARD_POSITION_REST = 0;
	public static int CARD_POSITION_CAPTAIN = 1;
	public static int CARD_POSITION_VICE_LEFT = 2;
	public static int CARD_POSITION_VICE_RIGHT = 3;
	public static int CARD_POSITION_BACKUP_LEFT = 4;	// 後備 1
	public static int CARD_POSITION_BACKUP_RIGHT = 5;	// 後備 2
	public static int CARD_POSITION_INVALID = -1;
	public static int TEAM_POSITION_MAX = 5;

	public enum GUILD_CREATE_TYPE
	{
		GUILD_CREATE_TYPE_GCOIN,
		GUILD_CREATE_TYPE_GEM,
	}

	public enum PARTNER_TYPE
	{
		PARTNER_TYPE_NORMAL,
		PARTNER_TYPE_WILD,
	}

	// 獎勵類型
	public enum REWARD_TYPE
	{
		REWARD_TYPE_MONEY,		// 金幣
		REWARD_TYPE_GMONEY,		// G點(RMB)
		REWARD_TYPE_STACK_ITEM,	// 有限道具
		REWARD_TYPE_BAG,		// 寄包存物
		REWARD_TYPE_GEM,		// 魔石
		REWARD_TYPE_PARTNER,	// 夥伴
	}
	// Modes of the pop-up box; numbered in the PopupMessageReason code set (12 there is STOP_WAR_TIME_OVERFLOW).
	public class PopUpBoxMode
	{
		public const int BLUR = 0;
		public const int ENHANCE = 3;
		public const int REINCARNATION = 4;
		public const int AWAKE = 5;
	}

	// Card kinds sent with an upgrade; same numbering as mail attachments (1 = item, 2 = partner).
	public enum CardType
	{
		CARD_TYPE_ITEM = 1,
		CARD_TYPE_PARTNER = 2,
	}

	public const int MAX_ITEM_SKILL_NUM = 3;

    // 每日贈送
	private const int MAX_DAYLOGINTYPE = 6;

    /// <summary>
    /// There is one entry for each REWARD_TYPE member, in the order they are declared.
    /// </summary>
    public static string[] rewardIconString = new string[]{
        // 顯示的獎項種類
        "Item_coin.png",
        "Item_Gmoney.png",
        "",
        "shopItem010.png",
        "shopItem035.png",
        "shopItem036.png",
    };
    
    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so the loop is not disturbed, and the
    /// children stay in the hierarchy until then.
    /// </summary>
    public static void DestroyChildren(Transform parent)
    {
        foreach (Transform child in parent)
        {
            GameObject.Destroy(child.gameObject);
        }
    }
}
