// The game server stand-in for the story missions: DoQuest (food, quest history, exp and money, level-ups, the
// quest's and the chapter's reward cards, the next chapter) and ResetStoryChapter, from the quest and story
// chapter tables.
using System;
using System.Collections.Generic;
using System.Linq;
using Dradenia.Network;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// A quest's food is taken and its money given; too little food: action error 1/2, nothing taken.
		static bool PayQuest(Connection c, Account a, RTPQuestCSV quest, uint now)
		{
			a.Recover(now);
			if (a.food < quest.Quest_ActionPointA)
			{
				c.Send(PacketWriter.ActionError(a, 1, 2));
				return false;
			}
			a.food -= quest.Quest_ActionPointA;
			a.money += quest.Quest_ValueReward_money;
			return true;
		}

		// A quest of an opened chapter, not done yet, whose earlier quests are done costs its food (too little:
		// action error 1/2, nothing taken); each time its state rises by one and it gives its exp and money, the
		// last time also its reward card. Its chapter's last quest done finishes the chapter. Else CB_DoQuest.
		void OnDoQuest(Connection c, PacketBuff pb)
		{
			uint questId = 0;
			pb.Read(ref questId);
			Account a = c.account;
			RTPQuestData table = Main.gGlobal.gCSVManager.m_rtpQuestData;
			RTPQuestCSV quest = table.GetQuestInfo(questId);
			Account.Chapter chapter = quest == null ? null : a.chapters.Find(x => x.chapterId == quest.Chapter_ID);
			if (chapter == null || QuestDone(a, quest) || !quest.Quest_PreQuest.TrueForAll(id => id == 0 || QuestDone(a, table.GetQuestInfo(id))))
			{
				c.Send(PacketWriter.DoQuestFailed(a));
				return;
			}
			uint now = AccountStore.Now();
			if (!PayQuest(c, a, quest, now))
				return;
			a.exp += quest.Quest_ValueReward_EXP;
			while (a.exp >= Account.NextLevelExp(a.LV))
			{
				a.exp -= Account.NextLevelExp(a.LV);
				++a.LV;
				// The level-up box tells that food and command are full again.
				a.food = Math.Max(a.food, a.maxFood);
				a.command = Math.Max(a.command, a.maxCommand);
				SendFriendUpdate(a);
			}
			Account.QuestHis his = QuestHistory(a, questId);
			++his.state;
			his.lastFinishTime = now;
			c.Send(PacketWriter.SynAccount(a, now));
			uint partnerId = 0, itemId = 0;
			if (QuestDone(a, quest))
				GiveReward(c, quest.Quest_Reward_id, out partnerId, out itemId);
			c.Send(PacketWriter.SynQuestHisGrp(a, new List<Account.QuestHis> { his }));
			c.Send(PacketWriter.Rewards(a, quest.Quest_ValueReward_EXP, quest.Quest_ValueReward_money, partnerId, itemId, (byte)quest.Quest_Reward_Type));
			if (!chapter.hasFinished && table.GetQuestInfoList(chapter.chapterId).TrueForAll(q => QuestDone(a, q)))
				FinishChapter(c, chapter);
		}

		// The player's record of the quest, made the first time it is done.
		Account.QuestHis QuestHistory(Account a, uint questId)
		{
			Account.QuestHis his = a.questHistory.Find(q => q.questId == questId);
			if (his == null)
			{
				his = new Account.QuestHis { questId = questId, netId = m_Store.NewNetId() };
				a.questHistory.Add(his);
			}
			return his;
		}

		static bool QuestDone(Account a, RTPQuestCSV quest)
		{
			Account.QuestHis his = a.questHistory.Find(q => q.questId == quest.Quest_Id);
			return his != null && his.state >= quest.Quest_Process;
		}

		// A chapter is rewarded once: its reward card, then the next chapter of the table opens.
		void FinishChapter(Connection c, Account.Chapter chapter)
		{
			Account a = c.account;
			RTPStoryChapterData chapters = Main.gGlobal.gCSVManager.m_rtpStoryChapterData;
			chapter.hasFinished = true;
			uint partnerId, itemId;
			GiveReward(c, chapters.Getchapter(chapter.chapterId).Chapter_Reward_id, out partnerId, out itemId);
			c.Send(PacketWriter.ChapterRewards(a, chapter.chapterId, partnerId, itemId));
			List<Account.Chapter> changed = new List<Account.Chapter> { chapter };
			uint next = chapters.m_storyChapterDataMap.Keys.Where(id => id > chapter.chapterId).DefaultIfEmpty().Min();
			if (next != 0 && !a.chapters.Exists(x => x.chapterId == next))
			{
				Account.Chapter opened = new Account.Chapter { chapterId = next, firstActivateTime = AccountStore.Now(), netId = m_Store.NewNetId() };
				a.chapters.Add(opened);
				changed.Add(opened);
			}
			c.Send(PacketWriter.SynChapterGrp(a, changed));
		}

		// One card of a partner id or else of an item id.
		void GiveReward(Connection c, uint id, out uint partnerId, out uint itemId)
		{
			bool partner = Main.gGlobal.gCSVManager.m_rtpPartnerData.GetRTPPartnerData(id) != null;
			GiveCards(c, partner, id, 1);
			partnerId = partner ? id : 0;
			itemId = partner ? 0 : id;
		}

		// The quests of an opened chapter go back to state 0 (synced before the reply); another chapter fails.
		// The use-item flag changes nothing: the item table has no reset item.
		void OnResetStoryChapter(Connection c, PacketBuff pb)
		{
			uint chapterId = 0;
			pb.Read(ref chapterId);
			Account a = c.account;
			bool opened = a.chapters.Exists(x => x.chapterId == chapterId);
			if (opened)
			{
				List<Account.QuestHis> reset = a.questHistory.FindAll(q => Main.gGlobal.gCSVManager.m_rtpQuestData.GetQuestInfo(q.questId)?.Chapter_ID == chapterId);
				reset.ForEach(q => q.state = 0);
				c.Send(PacketWriter.SynQuestHisGrp(a, reset));
			}
			c.Send(PacketWriter.ResetStoryChapter(a, chapterId, opened));
		}
	}
}
