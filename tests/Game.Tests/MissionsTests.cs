/*
 * Plays missions through the mission panel's do buttons and checks the exp, money, food, items and
 * chapter state that the server's replies give back. OpenMissions either logs in the demo account
 * or registers a new account with a random name, so tests that need a clean start share no
 * progress on the shared server. Do taps a row's button and waits until curMissionID goes back to
 * 0, which marks that the reply has been handled; the tests then read the panel labels and the
 * player maps. The last test only loads a changed quest table from a temporary CSV file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Missions through the do buttons of the mission rows and the server stand-in: a fresh account (LV 1,
// 30 food, 3000 coins, the first chapter open) in each test, or demo (LV 5, exp 400/500, 22 food).
public class MissionsTests : IClassFixture<ServerProcess>, IDisposable
{
	readonly ServerProcess m_Server;

	public MissionsTests(ServerProcess server)
	{
		m_Server = server;
	}

	public void Dispose()
	{
		Client.Stop();
	}

	static UIManager UI { get { return Main.gUIManager; } }

	// Registers and logs in a fresh account (or logs in demo), then opens the mission panel and waits for its rows.
	void OpenMissions(bool demo)
	{
		if (demo)
			Client.LogIn(m_Server);
		else
		{
			// Starting with no name and password leaves the client at login; waiting for aesReady
			// makes sure the encrypted channel is up before RegisterAccount sends anything.
			Client.Start(m_Server, null, null);
			Client.RunUntil(() => Main.gGlobal.gSocketTCP.aesReady);
			// A random name of 8 hex characters, so each run registers an account the server has
			// not seen.
			Main.gGlobal.m_LoginName = "m" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Main.gGlobal.m_Password = "secret";
			Main.RegisterAccount();
			Client.RunUntil(() => UI.InitFinish);
		}
		UI.SwapPanel(UI.panelMissionGO);
		// Waits for row 5003 as a sign that the rows have been built; every test uses quests up to
		// it.
		Client.RunUntil(() => Row(5003) != null);
	}

	static MissionDetial Row(uint questID)
	{
		return UI.panelMission.GetMissionDetail(questID);
	}

	// Taps the quest's do button and waits for the reply that ends the mission.
	internal static void Do(uint questID, int times = 1)
	{
		for (int i = 0; i < times; ++i)
		{
			// Finds the button by its path under the row named "mission" plus the quest id.
			GameObject.Find("mission" + questID + "/buttonDo").SendMessage("OnClick");
			// curMissionID is set on the tap and goes back to 0 once the reply ends the mission,
			// so the next tap is only made after the last reply.
			Client.RunUntil(() => UI.panelMission.curMissionID == 0);
		}
	}

	static void AssertPopUp(string key)
	{
		// Waits for any pop-up, then compares its whole text, so a wrong pop-up fails here instead
		// of running into a timeout.
		Client.RunUntil(() => Client.PopUp() != null);
		Assert.Equal(Client.Text(key), Client.PopUp());
		Main.instance.popUpBox.SetActive(false);
	}

	[Fact]
	public void DoingAQuestRaisesItsRowAndGivesItsExpMoneyAndAtTheEndItsCard()
	{
		OpenMissions(false);
		GameObject.Find("mission5001/buttonDo").SendMessage("OnClick");
		// Right after the tap the quest is marked as running, and the wait panel blocks input
		// until the reply.
		Assert.Equal(5001u, UI.panelMission.curMissionID);
		Assert.True(Main.instance.panelWait.activeSelf);
		Client.RunUntil(() => UI.panelMission.curMissionID == 0);
		Assert.False(Main.instance.panelWait.activeSelf);
		Assert.Equal("1/3", Row(5001).labelProgress.text);
		Assert.Equal("Reward: EXP +20  Money +100", UI.panelMission.labelReward.text);
		Assert.Equal("EXP +[00DD00]20[-] (bonus 0)  Money +[00DD00]100[-] (bonus 0)", UI.panelMessage.labelMessage.text);
		// Worked numbers: 3000 coins plus 100 gives 3100, and food falls from 30 to 25, so one run
		// of 5001 costs 5 food.
		Assert.Equal("Coins 3100", UI.panelUpperInfo.labelMoney.text);
		Assert.Equal("Food 25/30", UI.panelUpperInfo.labelFood.text);
		Assert.Equal(20u, Main.gPlayer.gAccount.exp);

		// The last time gives the quest's card and hides its do button; the server refuses it from then on.
		Do(5001, 2);
		// After two more runs the progress reads 3/3; the last run adds the Iron Sword to the
		// reward and hides the do button.
		Assert.Equal("3/3", Row(5001).labelProgress.text);
		Assert.Equal("Reward: EXP +20  Money +100 + Iron Sword", UI.panelMission.labelReward.text);
		Assert.False(Row(5001).buttonDo.activeSelf);
		Assert.Single(Main.gPlayer.sItemMap.Values.Where(i => i.item_id == 2001));
		Main.gPlayer.DoQuest(5001);
		AssertPopUp("MSG_DO_QUEST_FAIL");
		// The refused request takes nothing: 3000 + 3 × 100 = 3300 coins, as before it.
		Assert.Equal("Coins 3300", UI.panelUpperInfo.labelMoney.text);
	}

	[Fact]
	public void TooLittleFoodOrAQuestOfAClosedChapterTakesNothing()
	{
		OpenMissions(true);
		// demo starts at 22 food and two runs leave 6, so each run of 5003 costs 8 food and a
		// third run needs more than is left.
		Do(5003, 2);
		Assert.Equal("Food 6/30", UI.panelUpperInfo.labelFood.text);
		Do(5003);
		AssertPopUp("MSG_ACTION_ERROR_2");
		Assert.False(Main.instance.panelWait.activeSelf);
		Assert.Equal("2/3", Row(5003).labelProgress.text);
		Assert.Equal("Food 6/30", UI.panelUpperInfo.labelFood.text);
		Assert.Equal("Coins 12400", UI.panelUpperInfo.labelMoney.text);
		// Only the two runs count: exp rises from 400 to 480, 40 for each run.
		Assert.Equal(480u, Main.gPlayer.gAccount.exp);

		// 5201 belongs to a chapter that is still closed, so the server refuses it and no food is
		// taken.
		Main.gPlayer.DoQuest(5201);
		AssertPopUp("MSG_DO_QUEST_FAIL");
		Assert.Equal("Food 6/30", UI.panelUpperInfo.labelFood.text);
	}

	[Fact]
	public void ExpPastTheLevelLimitShowsTheLevelUpBoxWithItsShareAndTheLastQuestFinishesTheChapter()
	{
		OpenMissions(false);
		// Three runs of 5001 and two of 5002 push exp past the level 1 limit; the level-up leaves
		// exp at 20 and fills food back up to 30.
		Do(5001, 3);
		Do(5002, 2);
		Client.RunUntil(() => UI.panelLevelupGO != null && UI.panelLevelupGO.activeInHierarchy);
		Assert.Equal("Level up! You are now level [00DD00]2[-]", UI.panelLevelup.levelupText.text);
		Assert.Equal("Lv 2", UI.panelUpperInfo.labelLevel.text);
		Assert.Equal("Food 30/30", UI.panelUpperInfo.labelFood.text);
		Assert.Equal(20u, Main.gPlayer.gAccount.exp);
		// The box's share button: share reward 1, an Iron Sword (the first of 5001's is the other one).
		GameObject.Find("PanelLevelUp(Clone)/shareButton").SendMessage("OnClick");
		Assert.Equal("I joined the war!", UI.panelShareBox.labelText.text);
		UI.panelShareBox.Share();
		Client.RunUntil(() => Client.PopUp() == "Share reward: Iron Sword");
		Main.instance.popUpBox.SetActive(false);
		// Two Iron Swords now: one for finishing 5001 and one from the share reward.
		Assert.Equal(2, Main.gPlayer.sItemMap.Values.Count(i => i.item_id == 2001));
		UI.panelLevelupGO.SendMessage("OnClick");
		Assert.False(UI.panelLevelupGO.activeSelf);

		// The last run of 5002 and three runs of 5003 finish the chapter, which opens the next one
		// with its rows 5201 and 5202.
		Do(5002);
		Do(5003, 3);
		Client.RunUntil(() => Row(5201) != null && UI.panelChapterCompleteAnimGO != null);
		Assert.True(UI.panelChapterCompleteAnimGO.activeInHierarchy);
		Assert.Equal("The Border complete!", UI.panelChapterCompleteAnim.labelChapter.text);
		Assert.Equal("Iron Sword", UI.panelChapterCompleteAnim.labelReward.text);
		Assert.True(Main.gPlayer.needReviewIndicate);
		// A third Iron Sword arrives as the chapter reward.
		Assert.Equal(3, Main.gPlayer.sItemMap.Values.Count(i => i.item_id == 2001));
		Assert.Equal("0/2", Row(5201).labelProgress.text);
		Assert.True(Row(5201).buttonDo.activeSelf);
		Assert.False(Row(5202).buttonDo.activeSelf);

		// An earlier quest not done refuses the quest before its food is counted.
		Main.gPlayer.DoQuest(5202);
		AssertPopUp("MSG_DO_QUEST_FAIL");
	}

	[Fact]
	public void AChapterResetPutsItsRowsBackToZero()
	{
		OpenMissions(false);
		Do(5001, 3);
		Do(5002);
		Assert.False(Row(5001).buttonDo.activeSelf);
		// ResetChapter is sent to the row's game object; the wait ends when the server's reply
		// shows the do button again.
		Row(5001).gameObject.SendMessage("ResetChapter");
		Client.RunUntil(() => Row(5001).buttonDo.activeSelf);
		Assert.Equal("0/3", Row(5001).labelProgress.text);
		Assert.Equal("0/3", Row(5002).labelProgress.text);
		// State 0 in the player's quest info matches the rows reading 0/3.
		Assert.Equal(0, Main.gPlayer.GetQuestInfo(5001).state);
		Do(5001);
		Assert.Equal("1/3", Row(5001).labelProgress.text);
	}

	[Fact]
	public void AQuestWithAnEmptyPrerequisiteCellLoadsWithItsTable()
	{
		// Builds a copy of the quest table with the Quest_PreQuest cell of the first data row
		// emptied, saved under a new name in the same CSV folder, so that RTPQuestData can load it
		// by that name.
		string path = Path.Combine(Engine.ResourcesPath, "CSV", "RTPQuest");
		List<string[]> rows = File.ReadLines(path + ".csv").Select(l => l.Split(',')).ToList();
		// Finds the column by its header name, so the change does not depend on the order of the
		// columns.
		rows[1][Array.IndexOf(rows[0], "Quest_PreQuest")] = "";
		File.WriteAllLines(path + "NoPrerequisite.csv", rows.Select(r => string.Join(",", r)));
		try
		{
			RTPQuestData quests = new RTPQuestData("RTPQuestNoPrerequisite");
			Assert.Empty(quests.GetQuestInfo(5001).Quest_PreQuest);
			Assert.NotNull(quests.GetQuestInfo(5002));
		}
		finally
		{
			// The finally block deletes the copy even when an assert fails, so the copy never
			// stays in the resources folder.
			File.Delete(path + "NoPrerequisite.csv");
		}
	}
}
