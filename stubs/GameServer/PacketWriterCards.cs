// The game server stand-in: the frames of the card storage, the collection and the card-list rewards.
using System;
using System.Collections.Generic;
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		// The money the sold cards earned; 0 = none could be sold.
		public static byte[] SellCardResult(Account account, uint moneyEarn)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SellCardResult, account);
			pb.Write(moneyEarn);
			return Seal(pb);
		}

		// Result 1 = the card is locked or unlocked as asked.
		public static byte[] SafeLockCard(Account account, byte result, uint uid, byte cardType, bool bLock)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SafeLockCard, account);
			pb.Write(result);
			pb.Write(uid);
			pb.Write(cardType);
			pb.Write(bLock);
			return Seal(pb);
		}

		// Collected card ids with their types (0 partner, 1 item).
		public static byte[] CollectionList(Account account, List<uint> ids, List<ushort> types)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_CollectionList, account);
			pb.Write(ids);
			pb.Write(types);
			return Seal(pb);
		}

		// RTPCardListReward_Client, bits 1..3: owner and group, the group's cards collected, and that
		// count again once its reward was claimed (0 before).
		public static byte[] SynCardListRewardGrp(Account account, List<AccountStore.CardList> lists, Func<uint> newNetId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_SynCardListRewardGrp, account);
			Group(pb, lists, l =>
			{
				ushort count = l.Collected(account);
				Head(pb, (ushort)RPC_RTPCardListReward_Enum.RTPCardListReward_CLASSID, newNetId(), 3);
				pb.Write(account.uid);
				pb.Write(l.groupId);
				pb.Write(count);
				pb.Write(account.claimedCardLists.Contains(l.groupId) ? count : (ushort)0);
			});
			return Seal(pb);
		}

		// The group claimed (0 = refused), its cards counted, and the reward's type, id and count.
		public static byte[] GetCardListReward(Account account, uint groupId, uint rewardCount, uint itemType, uint itemId, uint itemCount)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_GetCardListReward, account);
			pb.Write(groupId);
			pb.Write(rewardCount);
			pb.Write(itemType);
			pb.Write(itemId);
			pb.Write(itemCount);
			return Seal(pb);
		}
	}
}
