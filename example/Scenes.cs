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
	// The hidden-object menu's scripts read their XML and textures under the level's name in Resources.
	public const string HIDDEN_OBJECT_MENU = "RTOCard";
	public const string INVENTORY = "Inventory";

	public static void Register()
	{
		Engine.RegisterScene(Main.LOGIN_SCENE, Login);
		Engine.RegisterScene(MAIN_MENU, MainMenu);
		Engine.RegisterScene(HIDDEN_OBJECT_MENU, HiddenObjectMenu);
		Engine.RegisterScene(INVENTORY, Inventory);
	}

	public static void Login()
	{
		GameObject main = new GameObject("Main");
		main.SetActive(false);
		main.AddComponent<Main>();
		main.AddComponent<MusicControl>();
		Engine.FillPlaceholders(main);
		main.SetActive(true);

		// The login form: the two inputs, the Login and Register buttons and the Weibo button, each
		// with its caption.
		GameObject root = new GameObject("LoginUIRoot");
		root.SetActive(false);
		PanelLogin form = root.AddComponent<PanelLogin>();
		form.buttonLogin = Caption(Child(root, "buttonLogin"), "Log in").AddComponent<GOButton>();
		form.buttonRegister = Caption(Child(root, "buttonRegister"), "Register").AddComponent<GOButton>();
		Caption(Child(root, "ButtonWeiboLogin"), "Weibo").AddComponent<ButtonWeiboLogin>();
		Engine.FillPlaceholders(root);
		Caption(form.inputLoginName.gameObject, "Login name");
		Caption(form.inputPassword.gameObject, "Password");
		root.SetActive(true);
	}

	// A caption the scene gives an object: a child label "caption".
	static GameObject Caption(GameObject go, string text)
	{
		Child(go, "caption").AddComponent<UILabel>().text = text;
		return go;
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
		// With the main panels, which the battle view hides: a fight's result shows once its replay closes.
		{ "panelPKResultGO", "PanelPKResult", "panelAllMainGO" },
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
		WireFunctionPage(all);
		WireFriendsAndGuild(all);
		WireCards(all);
		WireBattle(all);
		WireChallengesAndComposite(all);
		WireMail(all);
		WireNewPlayer(all);
		WireMainMenu(all);
	}

	// The name screen: its title, and the name input and confirm button in its pop-up.
	static void WireNewPlayer(AllUIPanelGO all)
	{
		PanelChangeName changeName = all.PanelChangeNameGO.GetComponent<PanelChangeName>();
		Caption(all.PanelChangeNameGO, "Choose your start partner");
		Caption(changeName.panelChangeNamePopUp, "Your name");
		changeName.inputName.transform.parent = changeName.panelChangeNamePopUp.transform;
		changeName.buttonConfirm = Caption(Child(changeName.panelChangeNamePopUp, "buttonConfirm"), "OK").AddComponent<GOButton>();
	}

	// PanelMailContent's take and accept buttons with their captions.
	static void WireMail(AllUIPanelGO all)
	{
		PanelMailContent mail = all.panelMailContentGO.GetComponent<PanelMailContent>();
		Child(mail.buttonTake, "labelTake").AddComponent<UILabel>().text = "Take";
		Child(mail.buttonAccept, "labelAccept").AddComponent<UILabel>().text = "Accept";
	}

	// The main menu: a collider makes the day-login panel a button; the event banner, texture1 with its two
	// UITextures, sits in panelMainGO.
	static void WireMainMenu(AllUIPanelGO all)
	{
		all.panelDayLoginRewardGO.AddComponent<BoxCollider>();
		GameObject banner = Child(all.panelMainGO, "texture1");
		banner.AddComponent<texture1>();
		Engine.FillPlaceholders(banner);
	}

	// The battle: its starting panel beside it in the battle wrapper (that panel opens the battle), the
	// result and duel panels with their scripts, each skill banner's widgets under it, and a collider that
	// makes the result panel a button. The pop-up parts start closed.
	static void WireBattle(AllUIPanelGO all)
	{
		BattleScene battle = all.battleSceneGO.GetComponent<BattleScene>();
		battle.panelBattleStarting.transform.parent = all.panelAllBattleGO.transform;
		MoveFields(battle, battle.panelBattleStarting, "startingName");
		MoveFields(battle, battle.fisrtRoundSkillLeft, "firstRoundSkillLeft");
		MoveFields(battle, battle.fisrtRoundSkillRight, "firstRoundSkillRight");
		MoveFields(battle, battle.fisrtRoundSkillBothLeft, "firstRoundSkillBothLeft");
		MoveFields(battle, battle.fisrtRoundSkillBothRight, "firstRoundSkillBothRight");
		battle.panelBattleStartingClass = battle.panelBattleStarting.AddComponent<PanelBattleLoadingAni>();
		battle.panelBattleResult = battle.panelBattleResultGO.AddComponent<PanelBattleResult>();
		battle.panelBattleResultGO.AddComponent<BoxCollider>();
		battle.panelBattle1On1BothClass = battle.panelBattle1On1Both.AddComponent<PanelBattle1on1Both>();
		battle.panelBattle1On1Single.AddComponent<PanelBattle1on1Single>();
		Engine.FillPlaceholders(all.panelAllBattleGO);
		foreach (GameObject go in new GameObject[] { battle.panelBattleResultGO, battle.panelBattle1On1Both, battle.panelBattle1On1Single,
			battle.fisrtRoundSkillLeft, battle.fisrtRoundSkillRight, battle.fisrtRoundSkillBothLeft, battle.fisrtRoundSkillBothRight })
			go.SetActive(false);
	}

	// PanelBreakFormation's tabs are GOButtons on its tab checkboxes; PanelComposite's recipe rows go on
	// its list's grid.
	static void WireChallengesAndComposite(AllUIPanelGO all)
	{
		PanelBreakFormation challenges = all.panelBreakFormationGO.GetComponent<PanelBreakFormation>();
		challenges.buttonBreakFormation = challenges.tabBreakFormation.gameObject.AddComponent<GOButton>();
		challenges.buttonGeneralStory = challenges.tabGeneralStory.gameObject.AddComponent<GOButton>();
		PanelComposite composite = all.panelCompositeGO.GetComponent<PanelComposite>();
		composite.finalProductListGO = composite.finalProductList.gameObject;
	}

	// The card screens: the enhance screen (skill panel, the slots that open the card list, each view's
	// widgets under it), the sort panel (itself the panel it closes) with its type checkboxes and tweens,
	// the cards' info pop-ups with their card, and the result screen and share box in the pop-up wrapper,
	// where Main finds them.
	static void WireCards(AllUIPanelGO all)
	{
		PanelIntensity intensity = all.panelIntensityGO.GetComponent<PanelIntensity>();
		intensity.panelSkillInfo = Child(intensity.enchancePartnerGO, "panelSkillInfo").AddComponent<PanelSkillInfo>();
		Child(intensity.enchanceStartGO, "buttonSelectPartner").AddComponent<buttonSelectMainCard>();
		Child(intensity.enchanceStartGO, "buttonSelectItem").AddComponent<buttonSelectMainCard>().showType = CardListShowTypeEnum.SHOW_TYPE_ITEM_ALL;
		Child(intensity.mainCardBack, "buttonSelectCards").AddComponent<buttonSelectUpgradeCard>();
		intensity.gridObjectGO = intensity.gridObject.gameObject;
		MoveFields(intensity, intensity.enchancePartnerGO, "p_");
		MoveFields(intensity, intensity.enchanceItemGO, "i_", "skill");
		MoveFields(intensity, intensity.enchanceStartGO, "labelPartnerSelect", "labelSelectPartner", "labelItemSelect", "labelSelectItem");
		MoveFields(intensity, intensity.chooseCardGO, "labelInduction", "gridObject");
		MoveFields(intensity, intensity.rebornCardGO, "labelRebornInduction");
		MoveFields(intensity, intensity.awakeCardGO, "labelAwake");
		Engine.FillPlaceholders(all.panelIntensityGO);

		PanelSortCard sort = all.panelSortCardGO.GetComponent<PanelSortCard>();
		sort.selfPanelGO = all.panelSortCardGO;
		sort.optionGrid = sort.optionUIGrid.gameObject;
		sort.tweenPanel.AddComponent<TweenPosition>();
		sort.blackPanel.AddComponent<TweenAlpha>();
		sort.objectGeneralSelection.AddComponent<BoxCollider>();
		sort.objectGeneralSelection.AddComponent<UICheckbox>();
		sort.objectGeneralSelection.AddComponent<CheckBoxShowTypeSelection>();
		sort.objectEquipmentSelection.AddComponent<BoxCollider>();
		sort.objectEquipmentSelection.AddComponent<UICheckbox>();
		sort.objectEquipmentSelection.AddComponent<CheckBoxShowTypeSelection>();

		all.panelPartnerDetailPopup.GetComponent<PanelPartnerDetail>().card = Child(all.panelPartnerDetailPopup, "partnerDetailCard").AddComponent<SingleCard>();
		all.panelItemDetailPopup.GetComponent<PanelItemDetail>().card = Child(all.panelItemDetailPopup, "itemDetailCard").AddComponent<SingleCard>();
		Engine.FillPlaceholders(all.panelPartnerDetailPopup);
		Engine.FillPlaceholders(all.panelItemDetailPopup);

		GameObject resultGO = Child(all.panelAllPopGO, "panelIntensifyAnimGO");
		resultGO.SetActive(false);
		PanelIntensifyAnim result = resultGO.AddComponent<PanelIntensifyAnim>();
		resultGO.AddComponent<BoxCollider>();
		result.mainCard = Child(resultGO, "mainCard").AddComponent<SingleCard>();
		Engine.FillPlaceholders(resultGO);
		result.shareScript = result.shareButtonGO.AddComponent<buttonOpenShare>();
		result.levelUpGO.AddComponent<TweenPosition>();
		result.levelUpGO.AddComponent<TweenAlpha>();
		MoveFields(result, result.setGOs[0], "set1", "labelUpgrade", "spriteSuccess");
		MoveFields(result, result.setGOs[1], "set2", "labelReborn");
		MoveFields(result, result.setGOs[2], "set3");
		MoveFields(result, result.shareButtonGO, "labelShareButton");
		MoveFields(result, result.tabContinueGO, "labelClickToContinue");

		GameObject shareGO = Child(all.panelAllPopGO, "panelShareBoxGO");
		shareGO.SetActive(false);
		shareGO.AddComponent<PanelShare>();
		Engine.FillPlaceholders(shareGO);
	}

	// Puts the panel's widgets (fields, or each slot of array fields) whose names start with one of
	// the prefixes under parent.
	static void MoveFields(Component panel, GameObject parent, params string[] prefixes)
	{
		foreach (System.Reflection.FieldInfo f in panel.GetType().GetFields())
		{
			if (!Array.Exists(prefixes, p => f.Name.StartsWith(p)))
				continue;
			object value = f.GetValue(panel);
			foreach (object o in value as Array ?? new object[] { value })
			{
				Transform t = o is GameObject ? ((GameObject)o).transform : o is Component ? ((Component)o).transform : null;
				if (t != null && t.gameObject != parent)
					t.parent = parent.transform;
			}
		}
	}

	static void WireFriendsAndGuild(AllUIPanelGO all)
	{
		// PanelFriendMenu: each list's rows on its grid, under the part its mode shows; the search
		// results scroll in a UIPanel.
		PanelFriendMenu friends = all.panelFriendListGO.GetComponent<PanelFriendMenu>();
		friends.objectFriendGrid = friends.friendGrid.gameObject;
		friends.objectSearchGrid = friends.searchGrid.gameObject;
		friends.objectSearchDrag.AddComponent<UIPanel>();
		friends.objectFriendGrid.transform.parent = friends.objectFriendList.transform;
		friends.objectSearchDrag.transform.parent = friends.objectSearchList.transform;
		friends.objectSearchGrid.transform.parent = friends.objectSearchDrag.transform;
		foreach (Component c in new Component[] { friends.inputSeacrhName, friends.labelInputSearchName, friends.labelSearchNameButton, friends.labelSearchLevelButton })
			c.transform.parent = friends.objectSearchPanel.transform;
		friends.labelBackButton.transform.parent = friends.objectSearchBack.transform;

		// PanelGuild: the guild's widgets and its mission page in its guild part, the no-guild label in
		// the other; its ranking page, whose GOButtons sit on its UIButtons.
		PanelGuild guild = all.panelGuildGO.GetComponent<PanelGuild>();
		MoveFields(guild, guild.guildGO, "label", "memberGrid", "historyGrid", "bbsGrid", "applyGrid", "storeGrid", "battleHistoryGrid", "buffGrid", "guardGrid", "warGrid", "inputGuildChat");
		MoveFields(guild, guild.noGuildGO, "labelNoGuild");
		guild.pageMission = Child(guild.guildGO, "pageMission").AddComponent<PageGuildMission>();
		Engine.FillPlaceholders(guild.pageMission.gameObject);
		PageGuildRank rank = guild.pageRank = Child(all.panelGuildGO, "pageRank").AddComponent<PageGuildRank>();
		Engine.FillPlaceholders(rank.gameObject);
		rank.grid.transform.parent = rank.dragPanel.transform;
		rank.buttonPrevPage = rank.btnPrev.gameObject.AddComponent<GOButton>();
		rank.buttonNextPage = rank.btnNext.gameObject.AddComponent<GOButton>();
	}

	// The function page (tab panelFunctionGO): the profile and the settings, closed until its tab opens it.
	static void WireFunctionPage(AllUIPanelGO all)
	{
		all.panelFunctionGO.SetActive(false);
		Child(all.panelFunctionGO, "panelPlayerDetail").AddComponent<PanelPlayerDetail>();
		Child(all.panelFunctionGO, "panelSystem").AddComponent<PanelSystem>();
		Engine.FillPlaceholders(all.panelFunctionGO);
	}

	// The camera HogController sizes, the menu, and the layered background painted by its LayerData.
	public static void HiddenObjectMenu()
	{
		ResourcesManager.urlPath = new Uri(Engine.ResourcesPath + "/").AbsoluteUri;
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject("HogMenu").AddComponent<HogController>();
		new GameObject("Background").AddComponent<LoadingResourcesAutomaticallyController>();
	}

	// NGUI's inventory: an item database, the hero's equipment (EquipItems puts on the listed items), a
	// slot a piece of equipment, a bag of four slots, and a button that equips a random item.
	public static void Inventory()
	{
		GameObject root = new GameObject("Inventory");
		root.SetActive(false);
		InvDatabase db = Child(root, "ItemDatabase").AddComponent<InvDatabase>();
		InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Head };
		for (int i = 0; i < slots.Length; ++i)
			db.items.Add(new InvBaseItem { id = i + 1, slot = slots[i], minItemLevel = 1, maxItemLevel = 10 });
		GameObject hero = Child(root, "Equipment");
		InvEquipment equipment = hero.AddComponent<InvEquipment>();
		hero.AddComponent<EquipItems>().itemIDs = new int[] { 1, 3, 4 };
		foreach (InvBaseItem.Slot slot in slots)
		{
			UIEquipmentSlot es = Child(root, slot + "Slot").AddComponent<UIEquipmentSlot>();
			es.equipment = equipment;
			es.slot = slot;
		}
		UIItemStorage bag = Child(root, "Bag").AddComponent<UIItemStorage>();
		for (int i = 0; i < 4; ++i)
		{
			UIStorageSlot ss = Child(bag.gameObject, "BagSlot" + i).AddComponent<UIStorageSlot>();
			ss.storage = bag;
			ss.slot = i;
		}
		Child(root, "RandomItem").AddComponent<EquipRandomItem>().equipment = equipment;
		Engine.FillPlaceholders(root);
		root.SetActive(true);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}
}
