/*
 * Keeps references to every UI panel, plus a few other scene objects such as battleSceneGO, in one
 * component, so one lookup of this object gives all of them to the code that reads it. It has no
 * methods and does nothing at run time by itself.
 */
using UnityEngine;

/// <summary>
/// Sits on the scene object "AllUIPanelGO" and holds every UI panel object, read once by
/// UIManager.InitMenu.
/// </summary>
public class AllUIPanelGO : MonoBehaviour
{
	/// <summary>
	/// Unity saves these public fields by name and they are filled in the Inspector. A field left
	/// empty reads as null. Renaming a field drops its saved reference, so names such as
	/// PanelChangeNameGO, panelInstrustionGO and panelPartnerDetailPopup must stay exactly as
	/// written.
	/// </summary>
	public GameObject panelAllMainGO;
	public GameObject panelAllBattleGO;
	public GameObject panelAllPopGO;
	public GameObject panelFunctionGO;
	public GameObject panelBlockerGO;
	public GameObject panelMainPartnerGO;
	public GameObject panelUpperInfoGO;
	public GameObject panelMainGO;
	public GameObject panelMissionGO;
	public GameObject panelPKListGO;
	public GameObject panelRankListGO;
	public GameObject battleSceneGO;
	public GameObject PanelChangeNameGO;
	public GameObject panelMailListGO;
	public GameObject panelFriendListGO;
	public GameObject panelFriendDetailGO;
	public GameObject PanelFormationGO;
	public GameObject PanelFormationChangeGO;
	public GameObject PanelCardGO;
	public GameObject panelSortCardGO;
	public GameObject PanelMessageGO;
	public GameObject panelIntensityGO;
	public GameObject panelMarketGO;
	public GameObject panelGuildGO;
	public GameObject panelGuildCreateGO;
	public GameObject panelGuildIntroGO;
	public GameObject panelGuildJoinRequestPopGO;
	public GameObject panelGuildJoinRequestSendGO;
	public GameObject panelGuildModifyAnnoGO;
	public GameObject panelGuildModifyDescGO;
	public GameObject panelGuildListGO;
	public GameObject panelGuildTargetListGO;
	public GameObject panelGuildConfirmWarGO;
	public GameObject panelGuildSelectGuardListGO;
	public GameObject panelGuildBattleReportGO;
	public GameObject panelMarketPopUpGO;
	public GameObject panelCompositeGO;
	public GameObject panelPartnerDetailPopup;
	public GameObject panelItemDetailPopup;
	public GameObject panelNoFoodGO;
	public GameObject panelNoOrderGO;
	public GameObject panelStopWarGO;
	public GameObject panelSpecResetGO;
	public GameObject panelPKPredictGO;
	public GameObject panelPKResultGO;
	public GameObject panelMailContentGO;
	public GameObject panelNewMailGO;
	public GameObject panelDayLoginRewardGO;
	public GameObject panelCardListRewardGO;
	public GameObject panelBossListGO;
	public GameObject panelBossDetailGO;
	public GameObject panelBossHelpGO;
	public GameObject panelInstrustionGO;
	public GameObject panelBreakFormationGO;
	public GameObject panelTutorialGO;
}
