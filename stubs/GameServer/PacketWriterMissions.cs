// The game server stand-in: the frames of the story missions (CB_DoQuest, CB_Rewards, CB_ChapterRewards,
// CB_ResetStoryChapter).
using Dradenia.Network;

namespace GameServerStandIn
{
	public static partial class PacketWriter
	{
		// The client shows every CB_DoQuest as "could not be started".
		public static byte[] DoQuestFailed(Account account)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_DoQuest, account);
			pb.Write((byte)1);
			return Seal(pb);
		}

		// A quest's exp and money (no bonus) and the card it gave, if any.
		public static byte[] Rewards(Account account, uint exp, uint money, uint partnerId, uint itemId, byte rewardType)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_Rewards, account);
			pb.Write(exp);
			pb.Write(0u);
			pb.Write(money);
			pb.Write(0u);
			pb.Write(partnerId);
			pb.Write(itemId);
			pb.Write(rewardType);
			return Seal(pb);
		}

		public static byte[] ChapterRewards(Account account, uint chapterId, uint partnerId, uint itemId)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_ChapterRewards, account);
			pb.Write(chapterId);
			pb.Write(partnerId);
			pb.Write(itemId);
			return Seal(pb);
		}

		public static byte[] ResetStoryChapter(Account account, uint chapterId, bool success)
		{
			PacketBuff pb = Begin(RPC_Player_Enum.RPC_Player_CB_ResetStoryChapter, account);
			pb.Write(chapterId);
			pb.Write(success);
			return Seal(pb);
		}
	}
}
