/// <summary>
/// Class ids NetObject.CreateObject switches on; each equals the matching RPC_*_Enum CLASSID.
/// </summary>
public class GlobalDefine
{
	/// <summary>
	/// Each id is const because a switch case label needs a constant, and the compiler copies the
	/// value into every place that uses it. A changed CLASSID therefore takes effect only where
	/// that code is built again. Two equal ids would make such a switch fail to compile with a
	/// duplicate case.
	/// </summary>
	public const int objClassId_Player = (int)RPC_Player_Enum.Player_CLASSID;
	public const int objClassId_RTPAccount = (int)RPC_RTPAccount_Enum.RTPAccount_CLASSID;
	public const int objClassId_RTPPartner = (int)RPC_RTPPartner_Enum.RTPPartner_CLASSID;
	public const int objClassId_RTPItem = (int)RPC_RTPItem_Enum.RTPItem_CLASSID;
	public const int objClassId_RTPMail = (int)RPC_RTPMail_Enum.RTPMail_CLASSID;
	public const int objClassId_RTPFriend = (int)RPC_RTPFriend_Enum.RTPFriend_CLASSID;
	public const int objClassId_QuestHis = (int)RPC_QuestHis_Enum.QuestHis_CLASSID;
	/// <summary>
	/// Three names differ from their enums: objClassId_RTPStackItem uses RPC_StackItem_Enum,
	/// objClassId_GuildPrototype uses RPC_RTPGuild_Enum, and objClassId_RTPShopChargeById uses
	/// RPC_RTPChargeShop_Enum. Search by the enum name when tracing one of them.
	/// </summary>
	public const int objClassId_RTPStackItem = (int)RPC_StackItem_Enum.StackItem_CLASSID;
	public const int objClassId_RTPChapter = (int)RPC_RTPChapter_Enum.RTPChapter_CLASSID;
	public const int objClassId_RTPPreFightResult = (int)RPC_RTPPreFightResult_Enum.RTPPreFightResult_CLASSID;
	public const int objClassId_RTPCardListReward = (int)RPC_RTPCardListReward_Enum.RTPCardListReward_CLASSID;
	public const int objClassId_RTPRandomEnemy = (int)RPC_RTPRandomEnemy_Enum.RTPRandomEnemy_CLASSID;
	public const int objClassId_RTPRandomEnemyRecord = (int)RPC_RTPRandomEnemyRecord_Enum.RTPRandomEnemyRecord_CLASSID;
	public const int objClassId_GuildPrototype = (int)RPC_RTPGuild_Enum.RTPGuild_CLASSID;
	public const int objClassId_GuildMember = (int)RPC_RTPGuildMember_Enum.RTPGuildMember_CLASSID;
	public const int objClassId_GuildInvite = (int)RPC_RTPGuildInvite_Enum.RTPGuildInvite_CLASSID;
	public const int objClassId_GuildHistory = (int)RPC_RTPGuildHistory_Enum.RTPGuildHistory_CLASSID;
	public const int objClassId_GuildBattleRecord = (int)RPC_RTPGuildBattleRecord_Enum.RTPGuildBattleRecord_CLASSID;
	public const int objClassId_TeamFormation = (int)RPC_RTPTeamFormation_Enum.RTPTeamFormation_CLASSID;
	public const int objClassId_BattleUnit = (int)RPC_BattleUnit_Enum.BattleUnit_CLASSID;
	public const int objClassId_BattleTurn = (int)RPC_BattleTurn_Enum.BattleTurn_CLASSID;
	public const int objClassId_BattleResult = (int)RPC_BattleResult_Enum.BattleResult_CLASSID;
	public const int objClassId_UpgradeInfo = (int)RPC_UpgradeInfo_Enum.UpgradeInfo_CLASSID;
	public const int objClassId_RTPShopChargeById = (int)RPC_RTPChargeShop_Enum.RTPChargeShop_CLASSID;
}
