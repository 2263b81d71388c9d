/*
 * Tests engine helpers that need no server: XML and string resources, mouse and touch input, local
 * table files, data paths and the CSV table loaders. Each test instance resets the engine, turns
 * off its log and points player prefs at a fresh temporary folder. Because the local data path is
 * that same folder, files written by a test stay inside it. Dispose deletes the folder, restores
 * the previous prefs path and resets the engine again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The remaining engine scripts and helpers: XmlManager, InputManager, DealWithLocal, StringManager, DiversePlatformPath
// and the older CSV loaders (the hidden-object menu and the inventory: ExampleScenesTests).
public class EngineScriptsTests : IDisposable
{
	/// <summary>
	/// Field initializers run before the constructor body, so this keeps the prefs path from before
	/// it is replaced below.
	/// </summary>
	readonly string m_PrefsPath = Engine.PlayerPrefsPath;

	public EngineScriptsTests()
	{
		Engine.Reset();
		Engine.Log = null;
		// A new GUID folder per test instance, so no two tests read each other's files.
		Engine.PlayerPrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"), "PlayerPrefs.txt");
		// The folder is created here because nothing writes to it before the first test step.
		Directory.CreateDirectory(Path.GetDirectoryName(Engine.PlayerPrefsPath));
	}

	public void Dispose()
	{
		// Deletes recursively, which also removes tables written through DealWithLocal, since the
		// local data path is this folder.
		Directory.Delete(Path.GetDirectoryName(Engine.PlayerPrefsPath), true);
		Engine.PlayerPrefsPath = m_PrefsPath;
		Engine.Reset();
	}

	[Fact]
	public void AMissingXmlResourceReadsAsNull()
	{
		// A resource path that does not exist gives null rather than an exception.
		Assert.Null(XmlManager.LoadInstanceAsXml("NoLevel/Main Menu/LayerData", typeof(LayerData)));
	}

	[Fact]
	public void InputManagerTurnsTheMouseIntoOneTouch()
	{
		InputManager input = new InputManager();
		// Pressed on the first frame: one touch, in its beginning phase, at the mouse position.
		Engine.SetMouse(new Vector3(100f, 200f, 0f), true);
		Engine.Frame();
		Assert.Equal(1, input.GetTouchCount());
		Assert.True(input.IsTouchBeginning(0));
		Assert.Equal(new Vector3(100f, 200f, 0f), input.GetTouchPosition(0));

		// Moving from (100, 200) to (110, 195) gives a delta of (10, -5).
		Engine.SetMouse(new Vector3(110f, 195f, 0f), true);
		Engine.Frame();
		Assert.True(input.IsTouchMoving(0));
		Assert.Equal(new Vector3(10f, -5f, 0f), input.GetTouchDeltaPosition(0));
		// Another frame at the same position makes the touch stationary while it is still held.
		Engine.Frame();
		Assert.True(input.IsTouchStationary(0) && input.IsTouchActive(0) && input.IsTouching(0));

		// Releasing ends the touch for one frame; on the next frame it is gone.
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
		// The platform is set before the InputManager is made.
		Engine.SetPlatform(RuntimePlatform.IPhonePlayer);
		InputManager input = new InputManager();
		// Touches are indexed in the order given, 0 and 1, not by their finger ids 3 and 4; 2D
		// positions and deltas come back with z 0.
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
		// A row of empty fields checks that empty strings survive the round trip.
		table.m_DataRows.Add(new List<string> { "3", "", "" });
		DealWithLocal local = new DealWithLocal();

		// Write stores the table as Scores.txt under the local data path.
		Assert.True(local.Write("Scores", table));
		Assert.True(File.Exists(DiversePlatformPath.GetLocalDataPath() + "Scores.txt"));
		MyDataTable back = local.Read("Scores");
		Assert.Equal(table.m_ColumnsName, back.m_ColumnsName);
		Assert.Equal(table.m_DataRows, back.m_DataRows);
		string name;
		// One MoveNext lands on the second row, so the cursor starts on the first.
		back.MoveNext();
		back.Read("name", out name);
		Assert.Equal("bren", name);

		// An unknown table reads as null and a null table is not written.
		Assert.Null(local.Read("NoSuchTable"));
		Assert.False(local.Write("Empty", null));
	}

	[Fact]
	public void DiversePlatformPathNamesTheDataFolders()
	{
		Assert.Equal(Application.persistentDataPath + "/", DiversePlatformPath.GetLocalDataPath());
		// In this engine the local data path is the temporary prefs folder set up in the
		// constructor.
		Assert.Equal(Path.GetDirectoryName(Engine.PlayerPrefsPath) + "/", DiversePlatformPath.GetLocalDataPath());
		Assert.Equal(Application.dataPath + "/", DiversePlatformPath.GetCustomFacePath());
		Assert.Equal(Application.dataPath + "/", DiversePlatformPath.GetPhotoPath());
	}

	[Fact]
	public void StringManagerReadsItsStringsResource()
	{
		Assert.Equal("RTO Card", StringManager.GetString("TITLE"));
		Assert.Equal("Loading, please wait...", StringManager.GetString("LOADING"));
		// A key with no string comes back as the key itself.
		Assert.Equal("NO_SUCH_KEY", StringManager.GetString("NO_SUCH_KEY"));
	}

	[Fact]
	public void OlderLoadersReadTheirTables()
	{
		SkillData skills = new SkillData("Skill");
		Assert.Equal("Mend", skills.GetSkillName(2));
		Assert.Equal((ushort)50, skills.GetSkillHP(2));
		Assert.Equal((ushort)3, skills.GetSkillFollow(1));
		// An unknown skill id gives a null name.
		Assert.Null(skills.GetSkillName(9));

		ShopData shop = new ShopData("Shop");
		Assert.Equal("Truce Flag", shop.GetItemName(3));
		Assert.Equal(50u, shop.GetItemPrice(3));
		Assert.Equal(2u, shop.GetItemChargeshop_page(3));

		UpgradeData upgrade = new UpgradeData("Upgrade");
		Assert.Equal((ushort)75, upgrade.GetChance(3));
		// Id 6 gives a chance of 0.
		Assert.Equal((ushort)0, upgrade.GetChance(6));

		itemEnhanceData enhance = new itemEnhanceData("itemEnhance");
		Assert.Equal((ushort)2, enhance.GetAttriType(1));
		Assert.Equal((ushort)12, enhance.GetValue(1, 4));
		Assert.Equal((ushort)35, enhance.GetValue(1, 10));
		// Level 10 gives 35 and level 11 gives 0.
		Assert.Equal((ushort)0, enhance.GetValue(1, 11));
	}

	[Fact]
	public void UnusedRtpLoadersReadTheirTables()
	{
		// Each loader is built from its table name and looked up by id or, for the tips and news,
		// by title.
		Assert.Equal(800u, new RTPGuildShopData("RTPGuildShop").GetRTPGuildShopData(2).item_price);
		RTPNewbiesCSV tip = new RTPNewbiesData("RTPNewbies").GetRTPNewbiesData("Cards");
		Assert.Equal("Tap a card to see its skills.", tip.Content);
		Assert.Equal("tip_cards", tip.Pic);
		Assert.Equal(1u, tip.ButtonType1);
		RTPNewsCSV news = new RTPNewsData("RTPNews").GetRTPNewsData("New Heroes");
		Assert.Equal("Three new heroes join the tavern.", news.Content);
		Assert.Equal("news_heroes", news.Pic);
		Assert.Equal(2u, news.ButtonType1);
		Assert.Equal(1003u, new RTPRandomEnemyData("RTPRandomEnemy").GetRTPRandomEnemyData(2).random_enemy_main_char_id);

		RTPRankingData ranking = new RTPRankingData("RTPRanking");
		Assert.Equal(3, ranking.RankingCount());
		Assert.Equal("Wins", ranking.GetRanking(1).ranking_name);

		Assert.Equal(20u, new RTPShareRewardData("RTPShareReward").GetDayShareReward(5).ShareReward_Num);

		RTPStoryChapterData chapters = new RTPStoryChapterData("RTPStoryChapter");
		// A chapter without a weekday reports hasWeekDay false; the next one carries a weekday and
		// an end day.
		Assert.False(chapters.Getchapter(6001000).hasWeekDay);
		Assert.Equal(DayOfWeek.Sunday, chapters.Getchapter(6002000).Chapter_WeekDay);
		Assert.Equal(new DateTime(2030, 12, 31), chapters.Getchapter(6002000).Chapter_EndDay);
	}
}
