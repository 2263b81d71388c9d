// The game server stand-in: the card storage's requests (selling and locking cards), the collection
// of every card a player ever had, and the card-list rewards that complete groups of it give.
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		// SellCard: the cards asked for that are held, unlocked and in no team are sold for the sell
		// prices of the tables; 0 earned when none of them is.
		void OnSellCard(Connection c, PacketBuff pb)
		{
			List<uint> partnerUids = new List<uint>(), itemUids = new List<uint>();
			pb.Read(ref partnerUids);
			pb.Read(ref itemUids);
			Account a = c.account;
			CSVManager csv = Main.gGlobal.gCSVManager;
			List<Account.Partner> ps = a.partners.FindAll(p => partnerUids.Contains(p.uid) && p.safeLock == 0 && !InTeam(a, p.uid));
			List<Account.Item> its = a.items.FindAll(i => itemUids.Contains(i.uid) && i.safeLock == 0 && !InTeam(a, i.uid));
			uint earned = 0;
			foreach (Account.Partner p in ps)
				earned += csv.m_rtpPartnerData.GetRTPPartnerData(p.partnerId).Char_SellMprice;
			foreach (Account.Item i in its)
				earned += csv.m_rtpItemData.GetRTPItemData(i.itemId).Item_SellMprice;
			if (ps.Count + its.Count > 0)
			{
				a.money += earned;
				a.partners.RemoveAll(ps.Contains);
				a.items.RemoveAll(its.Contains);
				c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
				c.Send(PacketWriter.SynCardDeleteGrp(a, ps.ConvertAll(p => p.uid), its.ConvertAll(i => i.uid)));
			}
			c.Send(PacketWriter.SellCardResult(a, earned));
		}

		static bool InTeam(Account a, uint uid)
		{
			return a.teams.Exists(t => t.slots.Exists(s => s.partner == uid || s.weapon == uid || s.armor == uid || s.special == uid));
		}

		// SafeLockCard: the card keeps the lock and its sync carries it; result 1, or 0 for a card not held.
		void OnSafeLockCard(Connection c, PacketBuff pb)
		{
			uint uid = 0;
			byte cardType = 0;
			bool bLock = false;
			pb.Read(ref uid);
			pb.Read(ref cardType);
			pb.Read(ref bLock);
			Account a = c.account;
			bool isPartner = cardType == (byte)Common.CardType.CARD_TYPE_PARTNER;
			Account.Partner p = isPartner ? a.partners.Find(x => x.uid == uid) : null;
			Account.Item item = isPartner ? null : a.items.Find(x => x.uid == uid);
			byte safeLock = (byte)(bLock ? 1 : 0);
			if (p != null)
			{
				p.safeLock = safeLock;
				c.Send(PacketWriter.SynPartnerGrp(a, new List<Account.Partner> { p }, false));
			}
			else if (item != null)
			{
				item.safeLock = safeLock;
				c.Send(PacketWriter.SynItemGrp(a, new List<Account.Item> { item }, false));
			}
			c.Send(PacketWriter.SafeLockCard(a, (byte)(p != null || item != null ? 1 : 0), uid, cardType, bLock));
		}

		// The held cards the player never had join the collection. At login the whole collection and the
		// reward groups go out; later only the new cards, with the groups whose counts they change.
		void Collect(Connection c, bool login)
		{
			Account a = c.account;
			int known = a.collection.Count;
			foreach (Account.Partner p in a.partners)
				if (!a.collection.Contains((0, p.partnerId)))
					a.collection.Add((0, p.partnerId));
			foreach (Account.Item i in a.items)
				if (!a.collection.Contains((1, i.itemId)))
					a.collection.Add((1, i.itemId));
			if (!login && a.collection.Count == known)
				return;
			List<(ushort type, uint id)> sent = a.collection.GetRange(login ? 0 : known, a.collection.Count - (login ? 0 : known));
			c.Send(PacketWriter.CollectionList(a, sent.ConvertAll(x => x.id), sent.ConvertAll(x => x.type)));
			c.Send(PacketWriter.SynCardListRewardGrp(a, m_Store.cardLists, m_Store.NewNetId));
		}

		// GetCardListReward: a group whose cards have all been collected gives its reward once; any other
		// claim is answered with group 0 (the client's failure).
		void OnGetCardListReward(Connection c, PacketBuff pb)
		{
			uint groupId = 0;
			pb.Read(ref groupId);
			Account a = c.account;
			AccountStore.CardList list = m_Store.cardLists.Find(l => l.groupId == groupId);
			if (list == null || list.Collected(a) < list.partners.Count + list.items.Count || a.claimedCardLists.Contains(groupId))
			{
				c.Send(PacketWriter.GetCardListReward(a, 0, 0, 0, 0, 0));
				return;
			}
			a.claimedCardLists.Add(groupId);
			if (list.rewardType == 4 || list.rewardType == 7)
			{
				if (list.rewardType == 4)
					a.money += list.rewardCount;
				else
					a.gem += list.rewardCount;
				c.Send(PacketWriter.SynAccount(a, AccountStore.Now()));
			}
			else
				GiveCards(c, list.rewardType == 2, list.rewardId, list.rewardCount);
			c.Send(PacketWriter.SynCardListRewardGrp(a, m_Store.cardLists, m_Store.NewNetId));
			c.Send(PacketWriter.GetCardListReward(a, groupId, list.Collected(a), list.rewardType, list.rewardId, list.rewardCount));
		}
	}
}
