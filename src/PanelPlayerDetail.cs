/*
 * Shows the current player's account details in a UI panel. Every value comes from
 * Main.gPlayer.gAccount, and every caption comes from the CSV string table. Awake fills all value
 * labels once, including nickname, login name and the fullNameUID shown as the invite code, and
 * nothing later rewrites those three. Start loads the fixed header captions. OnEnable re-reads
 * level, renown, experience, currencies, action points and the stamp count each time the panel is
 * shown. Update rewrites action points, the truce timer and the four recovery countdowns every
 * frame, and tints the countdowns while a speed-up is active.
 */
using UnityEngine;

public class PanelPlayerDetail : MonoBehaviour {

	/// <summary>
	/// Key looked up in Main.gPlayer.sStackItemMap; the stack count stored under it is what the
	/// stamp label displays.
	/// </summary>
	const int AWAKE_STAMP_PRODUCT_ID = 2301000;
	
	public UILabel playerNickName;
	public UILabel playerAccount;
	public UILabel LVText;
	public UILabel hornor;
	public UILabel exp;
	public UILabel stopWarTime;
	public UILabel money;
	public UILabel gem;
	public UILabel gmoney;
	public UILabel command;
	public UILabel food;
	public UILabel stamp;
	public UILabel nextfoodRecoveryTime;	//下一次體力回復時間
	public UILabel maxfoodRecoveryTime;

	public UILabel nextCommandRecoveryTime;	//下一次行動力回復時間（block的行動力）
	public UILabel maxCommandRecoveryTime;

	public UILabel frientInvNum;

	public UILabel serverName;

	public float delTime = 0;
	
	public UILabel labelHeader;
	public UILabel labelServerHeader;
	public UILabel labelAccountHeader;
	public UILabel labelInviteCodeHeader;
	public UILabel labelRemainStopWarTimeHeader;
	public UILabel labelGOCoinHeader;
	public UILabel labelGemHeader;
	public UILabel labelCoinHeader;
	public UILabel labelCommandHeader;
	public UILabel labelFoodHeader;
	public UILabel labelStampHeader;
	
	/// <summary>
	/// Unity runs this once, before OnEnable and Start. Paired values are joined as current/max.
	/// For example, exp 120 with nextLVexp 300 shows as 120/300. Each recovery label is a
	/// string-table caption followed by the seconds value formatted by Main.SecondToTimeString.
	/// </summary>
	void Awake ()
	{
		playerAccount.text = Main.gPlayer.gAccount.loginName;
		playerNickName.text = Main.gPlayer.gAccount.nickName;
		serverName.text = Main.ServerName;
		LVText.text = Main.gPlayer.gAccount.LV.ToString();
		hornor.text = Main.gPlayer.gAccount.renown.ToString();
		exp.text = Main.gPlayer.gAccount.exp.ToString() + "/" + Main.gPlayer.gAccount.nextLVexp.ToString();
		money.text = Main.gPlayer.gAccount.money.ToString();
		gem.text = Main.gPlayer.gAccount.gem.ToString();
		gmoney.text = Main.gPlayer.gAccount.gMoney.ToString();

		command.text = Main.gPlayer.gAccount.actionPointCommand.ToString() + "/" + Main.gPlayer.gAccount.maxActionPointCommand.ToString();
		food.text = Main.gPlayer.gAccount.actionPointFood.ToString() + "/" + Main.gPlayer.gAccount.maxActionPointFood.ToString();
		stopWarTime.text = Main.SecondToTimeString(Main.gPlayer.gAccount.stopWarDeltaTime);
		nextfoodRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_NEXT_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.nextFoodRecovery);//下一次體力回復時間
		maxfoodRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MAX_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.maxFoodRecovery);//體力已滿剩餘時間

		nextCommandRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_NEXT_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.nextCommandRecovery);//下一次行動力回復時間（block的行動力）
		maxCommandRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MAX_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.maxCommandRecovery);

		frientInvNum.text = Main.gPlayer.gAccount.fullNameUID.ToString();
	}

	// Use this for initialization
	void Start () {
		labelHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_HEADER");
		labelServerHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_SERVER_HEADER");
		labelAccountHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_ACCOUNT_HEADER");
		labelInviteCodeHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_INVITE_CODE_HEADER");
		labelRemainStopWarTimeHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_REMAIN_STOP_WAR_TIME_HEADER");
		labelGOCoinHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_GOCOIN_HEADER");
		labelGemHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_GEM_HEADER");
		labelCoinHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_COIN_HEADER");
		labelCommandHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_COMMAND_HEADER");
		labelFoodHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_FOOD_HEADER");
		labelStampHeader.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_PLAYER_DETAIL_STAMP_HEADER");
	}
	
	/// <summary>
	/// Unity calls this every time the panel becomes active. Values that do not change per frame
	/// are refreshed here, so they are current each time the panel is reopened. The stamp label is
	/// set only here.
	/// </summary>
	void OnEnable ()
	{
		serverName.text = Main.ServerName;
		LVText.text = Main.gPlayer.gAccount.LV.ToString();
		hornor.text = Main.gPlayer.gAccount.renown.ToString();
		exp.text = Main.gPlayer.gAccount.exp.ToString() + "/" + Main.gPlayer.gAccount.nextLVexp.ToString();
		money.text = Main.gPlayer.gAccount.money.ToString();
		gem.text = Main.gPlayer.gAccount.gem.ToString();
		gmoney.text = Main.gPlayer.gAccount.gMoney.ToString();

		command.text = Main.gPlayer.gAccount.actionPointCommand.ToString() + "/" + Main.gPlayer.gAccount.maxActionPointCommand.ToString();
		food.text = Main.gPlayer.gAccount.actionPointFood.ToString() + "/" + Main.gPlayer.gAccount.maxActionPointFood.ToString();

		RTPStackItem rtpStackItem = null;
		
		// TryGetValue leaves rtpStackItem null when the player has no entry for this product. The
		// next line turns that null into a count of 0 instead of dereferencing it.
		Main.gPlayer.sStackItemMap.TryGetValue(AWAKE_STAMP_PRODUCT_ID, out rtpStackItem);
		uint stackItemCount = rtpStackItem != null ? rtpStackItem.stack : 0;
		
		stamp.text = stackItemCount.ToString();
	}

	/// <summary>
	/// Runs every frame while the panel is enabled. Action points, the truce countdown and the
	/// recovery timers are therefore redrawn continuously from whatever the account object
	/// currently holds.
	/// </summary>
	void Update()
	{
		command.text = Main.gPlayer.gAccount.actionPointCommand.ToString() + "/" + Main.gPlayer.gAccount.maxActionPointCommand.ToString();
		food.text = Main.gPlayer.gAccount.actionPointFood.ToString() + "/" + Main.gPlayer.gAccount.maxActionPointFood.ToString();
		stopWarTime.text = Main.SecondToTimeString(Main.gPlayer.gAccount.stopWarDeltaTime);
		nextfoodRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_NEXT_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.nextFoodRecovery);//下一次體力回復時間
		maxfoodRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MAX_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.maxFoodRecovery);//體力已滿剩餘時間

		nextCommandRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_NEXT_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.nextCommandRecovery);//下一次行動力回復時間（block的行動力）
		maxCommandRecoveryTime.text = Main.gGlobal.gCSVManager.m_stringTableData.Get("MSG_MAX_FOOD_RECOVERY") + Main.SecondToTimeString(Main.gPlayer.gAccount.maxCommandRecovery);

		delTime = 0;

		// Any nonzero speedupFood counts as an active speed-up and turns both food recovery labels
		// green; 0 leaves them black.
		bool isSpeedUpFood = Main.gPlayer.gAccount.speedupFood != 0;
		nextfoodRecoveryTime.color = isSpeedUpFood ? Color.green : Color.black;
		maxfoodRecoveryTime.color = isSpeedUpFood ? Color.green : Color.black;

		// Same rule for the command recovery labels, driven by speedupCommand instead.
		bool isSpeedUpCommand = Main.gPlayer.gAccount.speedupCommand != 0;
		nextCommandRecoveryTime.color = isSpeedUpCommand ? Color.green : Color.black;
		maxCommandRecoveryTime.color = isSpeedUpCommand ? Color.green : Color.black;
	}
}
