using System;
using UnityEngine;

public class UIManager
{
	/// <summary>
	/// Guards InitMenu so it does its work at most once until Reset clears it. It becomes true only
	/// on the last line of a complete InitMenu run, so an early return leaves it false and a later
	/// call can retry.
	/// </summary>
	public bool InitFinish = false;

	/// <summary>
	/// Each panel is held as a pair: the GameObject taken from AllUIPanelGO, and the panel
	/// component that InitMenu fetches from that same GameObject with GetComponent.
	/// </summary>
	public PanelMainPartner panelMainPartner;
	public GameObject panelMainPartnerGO;

	public PanelUpperInfo panelUpperInfo;
	public GameObject panelUpperInfoGO;

	public PanelMission panelMission;
	public GameObject panelMissionGO;

	public PanelPKMenu panelPKList;
	public GameObject panelPKListGO;

	public BattleScene battleScene;
	public GameObject battleSceneGO;

	public GameObject panelMainGO;

	public GameObject panelWait;
	public GameObject panelReconnect;

	public GameObject panelChangeNameGO;

	public PanelChangeName panelChangeName;

	public PanelMailMenu panelMailList;
	public GameObject panelMailListGO;

	public PanelRankList panelRankList;
	public GameObject panelRankListGO;

	public PanelFriendMenu panelFriendList;
	public GameObject panelFriendListGO;

	public PanelFormation panelFormation;
	public GameObject panelFormationGO;

	public PanelFormationChange panelFormationChange;
	public GameObject panelFormationChangeGO;

	public PanelMenuCardList panelCard;
	public GameObject panelCardGO;

	public PanelSortCard panelSortCard;
	public GameObject panelSortCardGO;

	public PanelMessage panelMessage;
	public GameObject panelMessageGO;

	public PanelIntensity panelIntensity;
	public GameObject panelIntensityGO;

	public PanelIntensityResult panelIntensityResult;
	public GameObject panelIntensityResultGO;

	public PanelMarket panelMarket;
	public GameObject panelMarketGO;

	public PanelMarketPopUp panelMarketPopUp;
	public GameObject panelMarketPopUpGO;

	public GameObject panelCompositeGO;
	public PanelComposite panelComposite;

	public GameObject panelPartnerDetailGO;
	public PanelPartnerDetail panelPartnerDetail;

	public GameObject panelItemDetailGO;
	public PanelItemDetail panelItemDetail;

	public GameObject panelNoFoodGO;
	public PanelNoFood panelNoFood;

	public GameObject panelNoOrderGO;
	public PanelNoOrder panelNoOrder;

	public GameObject panelStopWarGO;
	public PanelStopWar panelStopWar;

	public GameObject panelSpecResetGO;
	public PanelSpecReset panelSpecReset;

	public GameObject panelMailContentGO;
	public PanelMailContent panelMailContent;

	public GameObject panelNewMailGO;
	public PanelNewMail panelNewMail;

	public GameObject panelFriendDetailGO;
	public PanelFriendDetail panelFriendDetail;

	public GameObject panelPKpredictGO;
	public PanelPKpredict panelPKpredict;

	public GameObject panelPKResultGO;
	public PanelPKResult panelPKResult;

	public GameObject panelLevelupGO;
	public PanelLevelUp panelLevelup;

	public GameObject panelDayLoginGO;
	public PanelDayLogin panelDayLogin;

	public GameObject panelAlbumGO;
	public PanelAlbum panelAlbum;

	public GameObject panelBossListGO;
	public PanelBossList panelBossList;

	public GameObject panelBossDetailGO;
	public PanelBossDetail panelBossDetail;

	public GameObject panelBossHelpGO;
	public PanelBossHelp panelBossHelp;

	public GameObject panelCompositeAnimGO;
	public PanelCompositeAnim panelCompositeAnim;

	public GameObject panelIntensifyAnimGO;
	public PanelIntensifyAnim panelIntensifyAnim;

	public GameObject panelPopupCardGetAnimGO;
	public PanelPopupCardGetAnim panelPopupCardGetAnim;
	public GameObject panelPopupGetItemAnimGO;
	public PanelPopupGetItemAnim panelPopupGetItemAnim;
	public GameObject panelChapterCompleteAnimGO;
	public PanelChapterCompleteAnim panelChapterCompleteAnim;
	public GameObject panelStrongEnemyAnimGO;
	public PanelStrongEnemyAnim panelStrongEnemyAnim;

	public GameObject panelInstrustionGO;
	public PanelInstrustion panelInstrustion;

	public GameObject panelBreakFormationGO;
	public PanelBreakFormation panelBreakFormation;

	public GameObject panelFunctionPageGO;

	public GameObject panelTutorialGO;
	public PanelTutorial panelTutorial;

	/// <summary>
	/// Root containers for the main, popup and battle layers; ShowBattleScene works on the battle
	/// root, panellAllBattleGO.
	/// </summary>
	public GameObject panelAllMainGO;
	public GameObject panelAllPopupGO;
	public GameObject panellAllBattleGO;

	/// <summary>
	/// While this object is active, Update holds back a requested battle scene. If it is null, as
	/// before InitMenu has run, the request stays pending.
	/// </summary>
	public GameObject panelBlockerGO;


	public GameObject panelGuildGO;
	public PanelGuild panelGuild;

	public GameObject panelGuildListGO;
	public PanelGuildList panelGuildList;

	public GameObject panelGuildTargetListGO;
	public PanelGuildTargetList panelGuildTargetList;

	public GameObject panelGuildConfirmWarGO;
	public PanelGuildConfirmWar panelGuildConfirmWar;

	public GameObject panelGuildSelectGuardListGO;
	public PanelGuildSelectGuardList panelGuildSelectGuardList;

	public GameObject panelGuildBattleReportGO;
	public PanelGuildBattleReport panelGuildBattleReport;

	public GameObject panelGuildJoinRequestPopGO;
	public PanelGuildJoinRequestPOP panelGuildJoinRequestPop;

	public GameObject panelGuildJoinRequestSendGO;
	public PanelGuildJoinRequestSend panelGuildJoinRequestSend;

	public GameObject panelGuildModifyAnnoGO;
	public PanelGuildModifyAnno panelGuildModifyAnno;

	public GameObject panelGuildModifyDescGO;
	public PanelGuildModifyDesc panelGuildModifyDesc;

	public GameObject panelGuildCreateGO;
	public PanelGuildCreate panelGuildCreate;

	public GameObject panelGuildIntroGO;
	public PanelGuildIntro panelGuildIntro;

	public GameObject panelDLProgress;

	/// <summary>
	/// Set to false by ShowBattleScene. In this class only Reset sets it back to true.
	/// </summary>
	public bool canShowPopup = true;
	public bool canUpdateAccount = true;
	/// <summary>
	/// A request to show the battle scene. Update acts on it later, once the blocker is inactive,
	/// instead of showing the battle at once.
	/// </summary>
	public bool needShowBattle = false;

	public GameObject panelShareBoxGO;
	public PanelShare panelShareBox;

	void Start ()
	{
		
	}
	/// <summary>
	/// UIManager does not derive from MonoBehaviour, so Unity does not call Start or Update on it.
	/// This Update runs only when other code calls it each frame. The flag is cleared after
	/// ShowBattleScene, so each request shows the battle once.
	/// </summary>
	public void Update()
	{
		if (needShowBattle && panelBlockerGO != null && !panelBlockerGO.activeSelf)
		{
			ShowBattleScene();
			needShowBattle = false;
		}
	}
	/// <summary>
	/// Wires every panel from the AllUIPanelGO scene object. Each block stores the GameObject, sets
	/// its starting active state and fetches its component. The method returns silently if that
	/// object or its component is missing. After wiring, it may open the daily login reward and the
	/// rename panel, and it makes the main partner panel current if nothing is current yet.
	/// </summary>
	public void InitMenu()
	{
		if (InitFinish)
			return;

		// GameObject.Find searches by name and returns only active objects, so an inactive
		// AllUIPanelGO counts as missing here.
		GameObject allUIGO = GameObject.Find ("AllUIPanelGO");
		if (allUIGO == null)
			return;

		AllUIPanelGO allMenu = allUIGO.GetComponent<AllUIPanelGO> ();
		if (allMenu == null)
			return;

		panelAllMainGO = allMenu.panelAllMainGO;
		panellAllBattleGO = allMenu.panelAllBattleGO;
		panelAllPopupGO = allMenu.panelAllPopGO;
		panelFunctionPageGO = allMenu.panelFunctionGO;
		panelBlockerGO = allMenu.panelBlockerGO;

		panelMainPartnerGO = allMenu.panelMainPartnerGO;
		// panelMainPartnerGO is not activated here; it is shown later, either by the tutorial step
		// check or by SwapPanel.
		panelMainPartner = panelMainPartnerGO.GetComponent<PanelMainPartner>();

		panelUpperInfoGO = allMenu.panelUpperInfoGO;
		panelUpperInfoGO.SetActive (true);
		panelUpperInfo = panelUpperInfoGO.GetComponent<PanelUpperInfo>();

		panelMainGO = allMenu.panelMainGO;
		panelMainGO.SetActive(true);


		panelMissionGO = allMenu.panelMissionGO;
		panelMissionGO.SetActive (false);
		panelMission = panelMissionGO.GetComponent<PanelMission>();

		panelPKListGO = allMenu.panelPKListGO;
		panelPKListGO.SetActive (false);
		panelPKList = panelPKListGO.GetComponent<PanelPKMenu>();

		panelRankListGO = allMenu.panelRankListGO;
		panelRankListGO.SetActive (false);
		panelRankList = panelRankListGO.GetComponent<PanelRankList>();

		battleSceneGO = allMenu.battleSceneGO;
		battleSceneGO.SetActive (false);
		battleScene = battleSceneGO.GetComponent<BattleScene>();

		panelChangeNameGO = allMenu.PanelChangeNameGO;
		panelChangeNameGO.SetActive (false);
		panelChangeName = panelChangeNameGO.GetComponent<PanelChangeName>();
		// Initialises the rename panel while it is still hidden; it is set up again further down
		// if it gets shown.
		panelChangeName.InitMenu ();

		panelMailListGO = allMenu.panelMailListGO;
		panelMailListGO.SetActive (false);
		panelMailList = panelMailListGO.GetComponent<PanelMailMenu>();
		// The mail list is built only when the player already has mail. With an empty list the
		// panel is left as it is in the scene.
		if(Main.gPlayer.sMailList.Count > 0)
			panelMailList.SetupMenu ();

		panelFriendListGO = allMenu.panelFriendListGO;
		panelFriendListGO.SetActive (false);
		panelFriendList = panelFriendListGO.GetComponent<PanelFriendMenu>();
		// As with mail, the friend list is built only when the friend map has at least one entry.
		if(Main.gPlayer.sFriendMap.Count > 0)
			panelFriendList.setupFriendList ();

		panelFriendDetailGO = allMenu.panelFriendDetailGO;
		panelFriendDetailGO.SetActive (false);
		panelFriendDetail = panelFriendDetailGO.GetComponent<PanelFriendDetail>();

		panelFormationGO = allMenu.PanelFormationGO;
		panelFormationGO.SetActive (false);
		panelFormation = panelFormationGO.GetComponent<PanelFormation>();

		panelFormationChangeGO = allMenu.PanelFormationChangeGO;
		panelFormationChangeGO.SetActive (false);
		panelFormationChange = panelFormationChangeGO.GetComponent<PanelFormationChange>();

		panelCardGO = allMenu.PanelCardGO;
		panelCardGO.SetActive (false);
		panelCard = panelCardGO.GetComponent<PanelMenuCardList> ();

		panelSortCardGO = allMenu.panelSortCardGO;
		panelSortCardGO.SetActive (false);
		panelSortCard = panelSortCardGO.GetComponent<PanelSortCard>();

		panelMessageGO = allMenu.PanelMessageGO;
		// The message panel stays active and is cleared with an empty string instead of being
		// hidden.
		panelMessageGO.SetActive (true);
		panelMessage = allMenu.PanelMessageGO.GetComponent<PanelMessage> ();
		panelMessage.SetMessage (String.Empty);

		panelIntensityGO = allMenu.panelIntensityGO;
		panelIntensityGO.SetActive (false);
		panelIntensity = allMenu.panelIntensityGO.GetComponent<PanelIntensity>();

		panelMarketGO = allMenu.panelMarketGO;
		panelMarketGO.SetActive (false);
		panelMarket = allMenu.panelMarketGO.GetComponent<PanelMarket>();

		panelGuildGO = allMenu.panelGuildGO;
		panelGuildGO.SetActive (false);
		panelGuild = allMenu.panelGuildGO.GetComponent<PanelGuild>();

		panelGuildCreateGO = allMenu.panelGuildCreateGO;
		panelGuildCreateGO.SetActive (false);
		panelGuildCreate = allMenu.panelGuildCreateGO.GetComponent<PanelGuildCreate>();

		panelGuildIntroGO = allMenu.panelGuildIntroGO;
		panelGuildIntroGO.SetActive (false);
		panelGuildIntro = allMenu.panelGuildIntroGO.GetComponent<PanelGuildIntro>();

		panelGuildJoinRequestPopGO = allMenu.panelGuildJoinRequestPopGO;
		panelGuildJoinRequestPopGO.SetActive (false);
		panelGuildJoinRequestPop = allMenu.panelGuildJoinRequestPopGO.GetComponent<PanelGuildJoinRequestPOP>();

		panelGuildJoinRequestSendGO = allMenu.panelGuildJoinRequestSendGO;
		panelGuildJoinRequestSendGO.SetActive (false);
		panelGuildJoinRequestSend = allMenu.panelGuildJoinRequestSendGO.GetComponent<PanelGuildJoinRequestSend>();

		panelGuildModifyAnnoGO = allMenu.panelGuildModifyAnnoGO;
		panelGuildModifyAnnoGO.SetActive (false);
		panelGuildModifyAnno = allMenu.panelGuildModifyAnnoGO.GetComponent<PanelGuildModifyAnno>();

		panelGuildModifyDescGO = allMenu.panelGuildModifyDescGO;
		panelGuildModifyDescGO.SetActive (false);
		panelGuildModifyDesc = allMenu.panelGuildModifyDescGO.GetComponent<PanelGuildModifyDesc>();

		panelGuildListGO = allMenu.panelGuildListGO;
		panelGuildListGO.SetActive (false);
		panelGuildList = allMenu.panelGuildListGO.GetComponent<PanelGuildList>();

		panelGuildTargetListGO = allMenu.panelGuildTargetListGO;
		panelGuildTargetListGO.SetActive (false);
		panelGuildTargetList = allMenu.panelGuildTargetListGO.GetComponent<PanelGuildTargetList>();

		panelGuildConfirmWarGO = allMenu.panelGuildConfirmWarGO;
		panelGuildConfirmWarGO.SetActive (false);
		panelGuildConfirmWar = allMenu.panelGuildConfirmWarGO.GetComponent<PanelGuildConfirmWar>();

		panelGuildSelectGuardListGO = allMenu.panelGuildSelectGuardListGO;
		panelGuildSelectGuardListGO.SetActive (false);
		panelGuildSelectGuardList = allMenu.panelGuildSelectGuardListGO.GetComponent<PanelGuildSelectGuardList>();

		panelGuildBattleReportGO = allMenu.panelGuildBattleReportGO;
		panelGuildBattleReportGO.SetActive (false);
		panelGuildBattleReport = allMenu.panelGuildBattleReportGO.GetComponent<PanelGuildBattleReport>();

		// From here on, popups are only wired, with no SetActive call. Each keeps whatever active
		// state it already has in the scene.
		panelMarketPopUpGO = allMenu.panelMarketPopUpGO;
		panelMarketPopUp = allMenu.panelMarketPopUpGO.GetComponent<PanelMarketPopUp>();

		panelCompositeGO = allMenu.panelCompositeGO;
		panelComposite = allMenu.panelCompositeGO.GetComponent<PanelComposite>();

		panelPartnerDetailGO = allMenu.panelPartnerDetailPopup;
		panelPartnerDetail = allMenu.panelPartnerDetailPopup.GetComponent<PanelPartnerDetail>();

		panelItemDetailGO = allMenu.panelItemDetailPopup;
		panelItemDetail = allMenu.panelItemDetailPopup.GetComponent<PanelItemDetail>();

		panelNoFoodGO = allMenu.panelNoFoodGO;
		panelNoFood = allMenu.panelNoFoodGO.GetComponent<PanelNoFood>();

		panelNoOrderGO = allMenu.panelNoOrderGO;
		panelNoOrder = allMenu.panelNoOrderGO.GetComponent<PanelNoOrder>();

		panelStopWarGO = allMenu.panelStopWarGO;
		panelStopWar = allMenu.panelStopWarGO.GetComponent<PanelStopWar>();

		panelSpecResetGO = allMenu.panelSpecResetGO;
		panelSpecReset = allMenu.panelSpecResetGO.GetComponent<PanelSpecReset>();

		// panelPKpredict
		panelPKpredictGO = allMenu.panelPKPredictGO;
		panelPKpredict = allMenu.panelPKPredictGO.GetComponent<PanelPKpredict>();

		// panelPKResult
		panelPKResultGO = allMenu.panelPKResultGO;
		panelPKResult = allMenu.panelPKResultGO.GetComponent<PanelPKResult>();

		// panelMail
		panelMailContentGO = allMenu.panelMailContentGO;
		panelMailContent = allMenu.panelMailContentGO.GetComponent<PanelMailContent>();

		// panelNewMail
		panelNewMailGO = allMenu.panelNewMailGO;
		panelNewMail = allMenu.panelNewMailGO.GetComponent<PanelNewMail>();

		// panelDayLoginReward
		panelDayLoginGO = allMenu.panelDayLoginRewardGO;
		panelDayLogin = allMenu.panelDayLoginRewardGO.GetComponent<PanelDayLogin> ();
		
		// panelCardListReward
		panelAlbumGO = allMenu.panelCardListRewardGO;
		panelAlbum = allMenu.panelCardListRewardGO.GetComponent<PanelAlbum> ();

		// panelBossList
		panelBossListGO = allMenu.panelBossListGO;
		panelBossList = allMenu.panelBossListGO.GetComponent<PanelBossList> ();

		// panelBossDetail
		panelBossDetailGO = allMenu.panelBossDetailGO;
		panelBossDetail = allMenu.panelBossDetailGO.GetComponent<PanelBossDetail> ();

		// panelBossHelp
		panelBossHelpGO = allMenu.panelBossHelpGO;
		panelBossHelp = allMenu.panelBossHelpGO.GetComponent<PanelBossHelp> ();

		// panelInstrustion
		panelInstrustionGO = allMenu.panelInstrustionGO;
		panelInstrustion = panelInstrustionGO.GetComponent<PanelInstrustion> ();

		// panelBreakFormation
		panelBreakFormationGO = allMenu.panelBreakFormationGO;
		panelBreakFormation = panelBreakFormationGO.GetComponent<PanelBreakFormation> ();

		// panelTutorial
		panelTutorialGO = allMenu.panelTutorialGO;
		panelTutorial = panelTutorialGO.GetComponent<PanelTutorial> ();
		// The tutorial panel is initialised on every InitMenu run, before any of the conditional
		// popups below.
		panelTutorial.InitPanel ();
		// A reward ID above zero opens the daily login popup with the reward, partner and item
		// IDs. Zero or a negative ID shows nothing. This block goes through Main.gUIManager, which
		// refers to the fields assigned above only when it holds this instance.
		if (Main.gPlayer.m_RewardID > 0)
		{
			Main.gUIManager.panelDayLoginGO.SetActive (true);
			Main.gUIManager.panelDayLogin.SetData (Main.gPlayer.m_RewardID, Main.gPlayer.m_RewardPartnerID, Main.gPlayer.m_RewardItemID);
		}

		// A non-empty partner list opens the rename panel. Partner info is loaded first, and
		// InitMenu is called again now that the panel is active. A null or empty list skips this
		// step.
		if (Main.gGlobal.partnerList!=null && Main.gGlobal.partnerList.Count > 0)
		{
			panelChangeName.InitPartnerInfo ();
			panelChangeNameGO.SetActive (true);
			panelChangeName.InitMenu();
		}
		
		// Only a server tutorial step of exactly 0 activates the main partner panel here. Other
		// steps leave it to the SwapPanel call below.
		if (Main.gPlayer.ServerTutorialStep == 0)
		{
			panelMainPartnerGO.SetActive (true);
		}
		// SwapPanel runs only when no panel is current. After a Reset followed by InitMenu, an
		// existing current panel is therefore kept and not replaced by the main partner panel.
		if (Main.currentPanel == null)
			SwapPanel (panelMainPartnerGO);

		InitFinish = true;
	}

	/// <summary>
	/// Resets only the flags; panel references stay in place until the next InitMenu overwrites
	/// them. Main.currentPanel is not cleared, which is why InitMenu's final SwapPanel is skipped
	/// if a panel is still current.
	/// </summary>
	public void Reset()
	{
		InitFinish = false;
		needShowBattle = false;
		canShowPopup = true;
		canUpdateAccount = true;
	}

	/// <summary>
	/// Calls Main.RecurSetActive on the battle root with false and 1, then activates the root
	/// itself and the battle-starting sub-panel. Doing the call first means the sub-panels are set
	/// before the root becomes visible.
	/// </summary>
	public void ShowBattleScene()
	{
		Main.RecurSetActive(Main.gUIManager.panellAllBattleGO, false, 1);
		
		// The battle music starts only when the boss detail panel is not active. When it is
		// active, the music already playing continues.
		if(!Main.gUIManager.panelBossDetailGO.activeSelf)
			Main.gMusicControl.PlayBattleBGM();
		panellAllBattleGO.SetActive(true);
		battleScene.panelBattleStarting.SetActive(true);
		
		// Popups stay blocked from here on; in this class only Reset lifts the block.
		canShowPopup = false;
	}

	/// <summary>
	/// Makes the given panel the one current panel. The previous panel is hidden only when it
	/// differs from the new one, so swapping to the current panel leaves it visible. Passing null
	/// hides the previous panel and leaves Main.currentPanel null.
	/// </summary>
	public void SwapPanel(GameObject panel)
	{
		if (Main.currentPanel != null && panel != Main.currentPanel)
			Main.currentPanel.SetActive(false);
		
		Main.currentPanel = panel;
		
		if (panel != null)
		{
			panel.SetActive(true);
			
			// The intensity panel is re-initialised on every swap to it, including a swap to it
			// when it is already current. No other panel gets this call.
			if (panelIntensityGO == panel)
			{
				panelIntensity.InitMenu();
			}
		}
	}
}
