using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Unity's part: the root objects of the two scenes that the game's code finds by name. Objects
/// are built inactive, their engine- and NGUI-typed fields get blank placeholders, then they are
/// switched on, so Awake sees a complete object as it does in Unity.
/// </summary>
public static class Scenes
{
	public const string MAIN_MENU = "MainMenu";

	public static void Register()
	{
		Engine.RegisterScene(Main.LOGIN_SCENE, Login);
		Engine.RegisterScene(MAIN_MENU, MainMenu);
	}

	public static void Login()
	{
		GameObject main = new GameObject("Main");
		main.SetActive(false);
		main.AddComponent<Main>();
		main.AddComponent<MusicControl>();
		Engine.FillPlaceholders(main);
		main.SetActive(true);
		new GameObject("LoginUIRoot");
	}

	// Each AllUIPanelGO field: the panel component UIManager.InitMenu asks of it and the wrapper it sits in.
	static readonly string[,] Panels =
	{
		{ "panelMainPartnerGO", "PanelMainPartner", "panelAllMainGO" },
		{ "panelUpperInfoGO", "PanelUpperInfo", "panelAllMainGO" },
		{ "panelMissionGO", "PanelMission", "panelAllMainGO" },
		{ "panelPKListGO", "PanelPKMenu", "panelAllMainGO" },
		{ "panelRankListGO", "PanelRankList", "panelAllMainGO" },
		{ "battleSceneGO", "BattleScene", "panelAllBattleGO" },
		{ "PanelChangeNameGO", "PanelChangeName", "panelAllPopGO" },
		{ "panelMailListGO", "PanelMailMenu", "panelAllMainGO" },
		{ "panelFriendListGO", "PanelFriendMenu", "panelAllMainGO" },
		{ "panelFriendDetailGO", "PanelFriendDetail", "panelAllPopGO" },
		{ "PanelFormationGO", "PanelFormation", "panelAllMainGO" },
		{ "PanelFormationChangeGO", "PanelFormationChange", "panelAllMainGO" },
		{ "PanelCardGO", "PanelMenuCardList", "panelAllMainGO" },
		{ "panelSortCardGO", "PanelSortCard", "panelAllPopGO" },
		{ "PanelMessageGO", "PanelMessage", "panelAllMainGO" },
		{ "panelIntensityGO", "PanelIntensity", "panelAllMainGO" },
		{ "panelMarketGO", "PanelMarket", "panelAllMainGO" },
		{ "panelGuildGO", "PanelGuild", "panelAllMainGO" },
		{ "panelGuildCreateGO", "PanelGuildCreate", "panelAllPopGO" },
		{ "panelGuildIntroGO", "PanelGuildIntro", "panelAllPopGO" },
		{ "panelGuildJoinRequestPopGO", "PanelGuildJoinRequestPOP", "panelAllPopGO" },
		{ "panelGuildJoinRequestSendGO", "PanelGuildJoinRequestSend", "panelAllPopGO" },
		{ "panelGuildModifyAnnoGO", "PanelGuildModifyAnno", "panelAllPopGO" },
		{ "panelGuildModifyDescGO", "PanelGuildModifyDesc", "panelAllPopGO" },
		{ "panelGuildListGO", "PanelGuildList", "panelAllPopGO" },
		{ "panelGuildTargetListGO", "PanelGuildTargetList", "panelAllPopGO" },
		{ "panelGuildConfirmWarGO", "PanelGuildConfirmWar", "panelAllPopGO" },
		{ "panelGuildSelectGuardListGO", "PanelGuildSelectGuardList", "panelAllPopGO" },
		{ "panelGuildBattleReportGO", "PanelGuildBattleReport", "panelAllPopGO" },
		{ "panelMarketPopUpGO", "PanelMarketPopUp", "panelAllPopGO" },
		{ "panelCompositeGO", "PanelComposite", "panelAllMainGO" },
		{ "panelPartnerDetailPopup", "PanelPartnerDetail", "panelAllPopGO" },
		{ "panelItemDetailPopup", "PanelItemDetail", "panelAllPopGO" },
		{ "panelNoFoodGO", "PanelNoFood", "panelAllPopGO" },
		{ "panelNoOrderGO", "PanelNoOrder", "panelAllPopGO" },
		{ "panelStopWarGO", "PanelStopWar", "panelAllPopGO" },
		{ "panelSpecResetGO", "PanelSpecReset", "panelAllPopGO" },
		{ "panelPKPredictGO", "PanelPKpredict", "panelAllPopGO" },
		{ "panelPKResultGO", "PanelPKResult", "panelAllPopGO" },
		{ "panelMailContentGO", "PanelMailContent", "panelAllPopGO" },
		{ "panelNewMailGO", "PanelNewMail", "panelAllPopGO" },
		{ "panelDayLoginRewardGO", "PanelDayLogin", "panelAllPopGO" },
		{ "panelCardListRewardGO", "PanelAlbum", "panelAllMainGO" },
		{ "panelBossListGO", "PanelBossList", "panelAllMainGO" },
		{ "panelBossDetailGO", "PanelBossDetail", "panelAllPopGO" },
		{ "panelBossHelpGO", "PanelBossHelp", "panelAllPopGO" },
		{ "panelInstrustionGO", "PanelInstrustion", "panelAllPopGO" },
		{ "panelBreakFormationGO", "PanelBreakFormation", "panelAllMainGO" },
		{ "panelTutorialGO", "PanelTutorial", "panelAllPopGO" },
	};

	static readonly string[] Wrappers = { "panelAllMainGO", "panelAllBattleGO", "panelAllPopGO", "panelFunctionGO", "panelBlockerGO", "panelMainGO" };

	public static void MainMenu()
	{
		GameObject root = new GameObject("AllUIPanelGO");
		root.SetActive(false);
		AllUIPanelGO all = root.AddComponent<AllUIPanelGO>();
		Dictionary<string, GameObject> wrappers = new Dictionary<string, GameObject>();
		foreach (string name in Wrappers)
		{
			GameObject wrapper = Child(root, name);
			wrappers[name] = wrapper;
			typeof(AllUIPanelGO).GetField(name).SetValue(all, wrapper);
		}
		wrappers["panelBlockerGO"].SetActive(false);
		wrappers["panelAllBattleGO"].SetActive(false);
		for (int i = 0; i < Panels.GetLength(0); ++i)
		{
			GameObject panel = Child(wrappers[Panels[i, 2]], Panels[i, 0]);
			panel.AddComponent(Panels[i, 1]);
			// Panels start closed; UIManager.InitMenu and SwapPanel open them.
			panel.SetActive(false);
			typeof(AllUIPanelGO).GetField(Panels[i, 0]).SetValue(all, panel);
		}
		Engine.FillPlaceholders(root);
		Wire(all);
		root.SetActive(true);
	}

	/// <summary>
	/// The inspector links the scene gives the panels: fields of the game's own types, and widgets
	/// that the code expects on a given object. One block a panel.
	/// </summary>
	static void Wire(AllUIPanelGO all)
	{
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
