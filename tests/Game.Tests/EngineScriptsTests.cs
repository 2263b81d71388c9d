using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The remaining engine scripts and helpers: the prototype menu (HogController), the layered background, the NGUI
// inventory example, InputManager, DealWithLocal, StringManager, DiversePlatformPath and the older CSV loaders.
public class EngineScriptsTests : IDisposable
{
	const string Level = "RTOCard";
	readonly string m_PrefsPath = Engine.PlayerPrefsPath;

	public EngineScriptsTests()
	{
		Engine.Reset();
		Engine.Log = null;
		Engine.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "PlayerPrefs.txt");
		Directory.CreateDirectory(Path.GetDirectoryName(Engine.PlayerPrefsPath));
	}

	public void Dispose()
	{
		Directory.Delete(Path.GetDirectoryName(Engine.PlayerPrefsPath), true);
		Engine.PlayerPrefsPath = m_PrefsPath;
		Engine.Reset();
	}

	// The level whose name is the Resources folder of its XML scenes, with a main camera.
	static void LoadLevel(Action build)
	{
		Engine.RegisterScene(Level, () =>
		{
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			build();
		});
		Application.LoadLevel(Level);
	}

	static GameObject StartHogMenu()
	{
		GameObject menu = null;
		LoadLevel(() => { menu = new GameObject("HogMenu"); menu.AddComponent<HogController>(); });
		Engine.Run(10);
		return menu;
	}

	// A press and release at a screen point (960x640: world = screen - (480, 320)).
	static void Tap(float x, float y)
	{
		Engine.SetMouse(new Vector3(x, y, 0f), true);
		Engine.Frame();
		Engine.SetMouse(new Vector3(x, y, 0f), false);
		Engine.Frame();
	}

	[Fact]
	public void HogMenuDrawsItsScenesAndItsButtonsSwapThePanels()
	{
		GameObject menu = StartHogMenu();
		Assert.Null(Engine.LastException);
		Assert.Equal(320f, Camera.main.orthographicSize);
		GameObject board = GameObject.Find("info_board.png");
		Assert.Equal(new Vector3(0f, 0f, -2f), board.transform.position);
		Material material = board.GetComponent<MeshRenderer>().material;
		Assert.Equal("Transparent/Diffuse", material.shader.name);
		Assert.NotNull(material.mainTexture);
		Assert.Equal(6, board.GetComponent<MeshFilter>().mesh.triangles.Length);
		Assert.Null(GameObject.Find("char_board.png"));

		Tap(260f, 50f);		// "card"
		Assert.NotNull(GameObject.Find("char_board.png"));
		Assert.Null(GameObject.Find("info_board.png"));
		Tap(120f, 50f);		// "home"
		Assert.Null(GameObject.Find("char_board.png"));
		Assert.Same(board, GameObject.Find("info_board.png"));

		// Dragging the panel scrolls the current (info) scene vertically.
		Engine.SetMouse(new Vector3(480f, 300f, 0f), true);
		Engine.Frame();
		Engine.SetMouse(new Vector3(500f, 340f, 0f), true);
		Engine.Frame();
		Engine.SetMouse(new Vector3(500f, 340f, 0f), false);
		Engine.Frame();
		Assert.Equal(new Vector3(0f, 40f, -2f), board.transform.position);

		GameObject background = GameObject.Find("menu_bg.png");
		Tap(400f, 50f);		// "pvp"
		Assert.False(background.activeSelf);
		Assert.Null(GameObject.Find("info_board.png"));
		Assert.Null(GameObject.Find("char_board.png"));
		Tap(260f, 50f);		// hidden buttons take no press
		Assert.Null(GameObject.Find("char_board.png"));
		Assert.Null(Engine.LastException);

		// Leaving unbinds the main menu's textures and drops their objects.
		GameObject.DestroyImmediate(menu);
		Engine.Frame();
		Assert.True(background == null);
	}

	[Fact]
	public void ATextureThatFailedToLoadGetsNoQuad()
	{
		string path = Level + "/RTOCardMainMenu/menu_bg";
		Texture2D gone = (Texture2D)ResourcesManager.BindResource(path, typeof(Texture2D));
		Texture2D.DestroyImmediate(gone);

		GameObject menu = StartHogMenu();
		Assert.Null(Engine.LastException);
		Assert.Null(GameObject.Find("menu_bg.png").GetComponent<MeshRenderer>());
		Assert.NotNull(GameObject.Find("info_board.png").GetComponent<MeshRenderer>());

		GameObject.DestroyImmediate(menu);
		ResourcesManager.UnbindResource(path);
	}

	[Fact]
	public void LayeredBackgroundLoadsTheTexturesItsLayerDataNames()
	{
		LoadingResourcesAutomaticallyController painter = null;
		LoadLevel(() => painter = new GameObject("Background").AddComponent<LoadingResourcesAutomaticallyController>());
		Engine.Run(2);

		Assert.Null(Engine.LastException);
		Texture2D[] textures = (Texture2D[])typeof(LoadingResourcesAutomaticallyController).GetField("textures", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(painter);
		Assert.Equal(new[] { "sky", "castle", "title" }, Array.ConvertAll(textures, t => t.name));
	}

	[Fact]
	public void AMissingXmlResourceReadsAsNull()
	{
		Assert.Null(XmlManager.LoadInstanceAsXml("NoLevel/Main Menu/LayerData", typeof(LayerData)));
	}

	[Fact]
	public void InventoryExampleEquipsItemsAndItsSlotsSwapThem()
	{
		InvDatabase.list.Clear();
		GameObject dbGO = new GameObject("ItemDatabase");
		InvDatabase db = dbGO.AddComponent<InvDatabase>();
		InvBaseItem sword = new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 5 };
		InvBaseItem helm = new InvBaseItem { id = 2, slot = InvBaseItem.Slot.Head, minItemLevel = 1, maxItemLevel = 3 };
		db.items.Add(sword);
		db.items.Add(helm);

		// EquipItems equips the listed ids (an unknown one is skipped) and then removes itself.
		GameObject hero = new GameObject("Hero");
		EquipItems equipItems = hero.AddComponent<EquipItems>();
		equipItems.itemIDs = new[] { 1, 99 };
		Engine.Frame();
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		Assert.Same(sword, equipment.GetItem(InvBaseItem.Slot.Weapon).baseItem);
		Assert.Equal(5, equipment.GetItem(InvBaseItem.Slot.Weapon).itemLevel);
		Assert.Null(hero.GetComponent<EquipItems>());

		// A click on EquipRandomItem puts a random database item in its slot.
		GameObject button = new GameObject("RandomItem");
		button.AddComponent<EquipRandomItem>().equipment = equipment;
		button.SendMessage("OnClick");
		InvGameItem random = equipment.GetItem(InvBaseItem.Slot.Head) ?? equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Contains(random.baseItem, db.items);

		// Clicks move an item from the equipment slot to a storage slot and back.
		InvGameItem worn = equipment.GetItem(InvBaseItem.Slot.Weapon);
		GameObject weaponSlot = new GameObject("WeaponSlot");
		UIEquipmentSlot es = weaponSlot.AddComponent<UIEquipmentSlot>();
		es.equipment = equipment;
		es.slot = InvBaseItem.Slot.Weapon;
		GameObject bagSlot = new GameObject("BagSlot");
		UIStorageSlot ss = bagSlot.AddComponent<UIStorageSlot>();
		ss.storage = new GameObject("Bag").AddComponent<UIItemStorage>();
		ss.slot = 2;
		weaponSlot.SendMessage("OnClick");
		bagSlot.SendMessage("OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Same(worn, ss.storage.GetItem(2));
		bagSlot.SendMessage("OnClick");
		weaponSlot.SendMessage("OnClick");
		Assert.Same(worn, equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Null(ss.storage.GetItem(2));
		Assert.Null(Engine.LastException);
	}

	[Fact]
	public void InputManagerTurnsTheMouseIntoOneTouch()
	{
		InputManager input = new InputManager();
		Engine.SetMouse(new Vector3(100f, 200f, 0f), true);
		Engine.Frame();
		Assert.Equal(1, input.GetTouchCount());
		Assert.True(input.IsTouchBeginning(0));
		Assert.Equal(new Vector3(100f, 200f, 0f), input.GetTouchPosition(0));

		Engine.SetMouse(new Vector3(110f, 195f, 0f), true);
		Engine.Frame();
		Assert.True(input.IsTouchMoving(0));
		Assert.Equal(new Vector3(10f, -5f, 0f), input.GetTouchDeltaPosition(0));
		Engine.Frame();
		Assert.True(input.IsTouchStationary(0) && input.IsTouchActive(0) && input.IsTouching(0));

		Engine.SetMouse(new Vector3(110f, 195f, 0f), false);
		Engine.Frame();
		Assert.True(input.IsTouchEnding(0));
		Assert.False(input.IsTouching(0));
		Engine.Frame();
		Assert.Equal(0, input.GetTouchCount());
		Assert.False(input.IsSuspended());
	}

	[Fact]
	public void InputManagerReadsDeviceTouchesOnTheIPhone()
	{
		Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
		InputManager input = new InputManager();
		Engine.SetTouches(
			new Touch { fingerId = 3, position = new Vector2(10f, 20f), phase = TouchPhase.Began },
			new Touch { fingerId = 4, position = new Vector2(300f, 40f), deltaPosition = new Vector2(6f, 0f), phase = TouchPhase.Moved });
		Engine.Frame();

		Assert.Equal(2, input.GetTouchCount());
		Assert.True(input.IsTouchBeginning(0));
		Assert.Equal(new Vector3(10f, 20f, 0f), input.GetTouchPosition(0));
		Assert.True(input.IsTouchMoving(1));
		Assert.Equal(new Vector3(6f, 0f, 0f), input.GetTouchDeltaPosition(1));
	}

	[Fact]
	public void DealWithLocalWritesATableAndReadsItBack()
	{
		MyDataTable table = new MyDataTable(new[] { "id", "name", "score" });
		table.m_DataRows.Add(new List<string> { "1", "Ayla", "300" });
		table.m_DataRows.Add(new List<string> { "2", "bren", "120" });
		DealWithLocal local = new DealWithLocal();

		Assert.True(local.Write("Scores", table));
		Assert.True(File.Exists(DiversePlatformPath.GetLocalDataPath() + "Scores.txt"));
		MyDataTable back = local.Read("Scores");
		Assert.Equal(table.m_ColumnsName, back.m_ColumnsName);
		Assert.Equal(table.m_DataRows, back.m_DataRows);
		string name;
		back.MoveNext();
		back.Read("name", out name);
		Assert.Equal("bren", name);

		Assert.Null(local.Read("NoSuchTable"));
		Assert.False(local.Write("Empty", null));
	}

	[Fact]
	public void DiversePlatformPathNamesTheDataFolders()
	{
		Assert.Equal(Application.persistentDataPath + "/", DiversePlatformPath.GetLocalDataPath());
		Assert.Equal(Path.GetDirectoryName(Engine.PlayerPrefsPath) + "/", DiversePlatformPath.GetLocalDataPath());
		Assert.Equal(Application.dataPath + "/", DiversePlatformPath.GetCustomFacePath());
		Assert.Equal(Application.dataPath + "/", DiversePlatformPath.GetPhotoPath());
	}

	[Fact]
	public void StringManagerReadsItsStringsResource()
	{
		Assert.Equal("RTO Card", StringManager.GetString("TITLE"));
		Assert.Equal("Loading, please wait...", StringManager.GetString("LOADING"));
		Assert.Equal("NO_SUCH_KEY", StringManager.GetString("NO_SUCH_KEY"));
	}

	[Fact]
	public void OlderLoadersReadTheirTables()
	{
		SkillData skills = new SkillData("Skill");
		Assert.Equal("Mend", skills.GetSkillName(2));
		Assert.Equal((ushort)50, skills.GetSkillHP(2));
		Assert.Equal((ushort)3, skills.GetSkillFollow(1));
		Assert.Null(skills.GetSkillName(9));

		ShopData shop = new ShopData("Shop");
		Assert.Equal("Truce Flag", shop.GetItemName(3));
		Assert.Equal(50u, shop.GetItemPrice(3));
		Assert.Equal(2u, shop.GetItemChargeshop_page(3));

		UpgradeData upgrade = new UpgradeData("Upgrade");
		Assert.Equal((ushort)75, upgrade.GetChance(3));
		Assert.Equal((ushort)0, upgrade.GetChance(6));

		itemEnhanceData enhance = new itemEnhanceData("itemEnhance");
		Assert.Equal((ushort)2, enhance.GetAttriType(1));
		Assert.Equal((ushort)12, enhance.GetValue(1, 4));
		Assert.Equal((ushort)35, enhance.GetValue(1, 10));
		Assert.Equal((ushort)0, enhance.GetValue(1, 11));
	}

	[Fact]
	public void UnusedRtpLoadersReadTheirTables()
	{
		RTPFormationCSV wedge = new RTPFormationData("RTPFormation").GetFormation(2);
		Assert.Equal(1, wedge.formation_index);
		Assert.Equal(new uint[] { 0, 0, 0, 0, 1, 0, 1, 1, 1 }, wedge.formation_position);
		Assert.Equal(-5, wedge.formation_mod_AdDef);

		Assert.Equal(800u, new RTPGuildShopData("RTPGuildShop").GetRTPGuildShopData(2).item_price);
		Assert.Equal("Tap a card to see its skills.", new RTPNewbiesData("RTPNewbies").GetRTPNewbiesData("Cards").Content);
		Assert.Equal("Three new heroes join the tavern.", new RTPNewsData("RTPNews").GetRTPNewsData("New Heroes").Content);
		Assert.Equal(1003u, new RTPRandomEnemyData("RTPRandomEnemy").GetRTPRandomEnemyData(2).random_enemy_main_char_id);

		RTPRankingData ranking = new RTPRankingData("RTPRanking");
		Assert.Equal(3, ranking.RankingCount());
		Assert.Equal("Wins", ranking.GetRanking(1).ranking_name);

		Assert.Equal(20u, new RTPShareRewardData("RTPShareReward").GetDayShareReward(5).ShareReward_Num);

		RTPStoryChapterData chapters = new RTPStoryChapterData("RTPStoryChapter");
		Assert.False(chapters.Getchapter(6001000).hasWeekDay);
		Assert.Equal(DayOfWeek.Sunday, chapters.Getchapter(6002000).Chapter_WeekDay);
		Assert.Equal(new DateTime(2030, 12, 31), chapters.Getchapter(6002000).Chapter_EndDay);
	}
}
