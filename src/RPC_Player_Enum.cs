/// <summary>
/// Player message codes, spread without order across the block 35000–39999, fifty times the width
/// of the hundred-code class blocks elsewhere. Most requests have a CB_ partner that carries the
/// reply, but the two codes of a pair are unrelated numbers, so they are paired only by name. C#
/// accepts duplicate enum values silently as aliases, so any new code must be checked against every
/// value here before use.
/// </summary>
public enum RPC_Player_Enum : ushort {
	Player_CLASSID = 35000,
	RPC_Player_ENUM_ST = 35000,

	/// <summary>
	/// Here the update-state code lies above the request-state code, so neither can serve as a
	/// bound for the other codes.
	/// </summary>
	RPC_Player_UP_STATE = 39867,

	RPC_Player_REQ_STATE = 39256,

	RPC_Player_CB_IAPResult = 35595, //CHAR
	RPC_Player_CB_SynEventTime = 39461,
	RPC_Player_CB_DailyReward = 35037,
	RPC_Player_CB_SynAccount = 38995,
	RPC_Player_CB_SynPartnerGrp = 37805,
	RPC_Player_CB_SynItemGrp = 39595,
	RPC_Player_CB_SynMailGrp = 39362,
	RPC_Player_CB_SynFriendGrp = 37144,
	RPC_Player_CB_SynQuestHisGrp = 35150,
	RPC_Player_CB_SynStackItemGrp = 39946,
	RPC_Player_CB_SynChapterGrp = 38699,
	RPC_Player_CB_SynCardListRewardGrp = 38274,
	RPC_Player_CB_SynTeamFormationGrp = 35237,
	RPC_Player_CB_ActionError = 38807, //CHAR
	/// <summary>
	/// Example of a pair: the request is 39456 and its reply is 39365, lower than the request, so a
	/// reply can't be found by a fixed offset.
	/// </summary>
	RPC_Player_GetCardListReward = 39456,
	RPC_Player_CB_GetCardListReward = 39365,
	/// <summary>
	/// Its reply code, CB_ResetStoryChapter at 36626, is declared much further down, next to the
	/// review reward pair.
	/// </summary>
	RPC_Player_ResetStoryChapter = 36166,
	RPC_Player_DoQuest = 39407,
	RPC_Player_CB_DoQuest = 39011,
	RPC_Player_PKListRequest = 38360,
	RPC_Player_CB_PKList = 35397, //CHAR
	/// <summary>
	/// Three fight requests, DoFight, DoFriendFight and DoGuildMemberFight, sit around a single
	/// CB_DoFight code.
	/// </summary>
	RPC_Player_DoFight = 35798,
	RPC_Player_CB_BattleResult = 39488,
	RPC_Player_PreFightGetResult = 37397,
	RPC_Player_CB_PreFightResult = 39565,
	RPC_Player_DoFriendFight = 35533,
	RPC_Player_CB_DoFight = 35179,
	RPC_Player_DoGuildMemberFight = 39485,
	RPC_Player_ChangeName = 35602,
	RPC_Player_CB_ChangeName = 36606,
	RPC_Player_CB_SelectCharacter = 35410, //CHAR
	RPC_Player_GetStartCharacter = 36528,
	RPC_Player_CB_GetStartCharacter = 37341,
	RPC_Player_CB_Rewards = 38978, //CHAR
	RPC_Player_CB_ChapterRewards = 39652, //CHAR
	RPC_Player_ChangeFormation = 35028,
	RPC_Player_ChangePosition = 37344, 
	RPC_Player_UpgradeCard = 36165,
	RPC_Player_CB_UpgradeCardResult = 38369,
	RPC_Player_AwakeCard = 36403,
	RPC_Player_CB_AwakeCard = 38123,
	RPC_Player_SellCard = 35520,
	RPC_Player_CB_SellCardResult = 35876,
	/// <summary>
	/// This CB_ code has no request partner in this enum, like the other Syn group codes.
	/// </summary>
	RPC_Player_CB_SynCardDeleteGrp = 38258,
	RPC_Player_RequestChargeShopList = 36333,
	RPC_Player_CB_RequestChargeShopList = 35288,
	RPC_Player_BuyItemsInChangeShop = 37613,
	RPC_Player_CB_BuyItemsInChangeShop = 36736,
	/// <summary>
	/// No CB_UseItem is declared, and the same holds for ReadMail and SearchPlayerByName below.
	/// </summary>
	RPC_Player_UseItem = 38758,
	RPC_Player_MixProduct = 39549,
	RPC_Player_CB_MixProduct = 36971,
	RPC_Player_GetStackItemPlayerList = 36484,
	RPC_Player_CB_StackItemPKList = 39548,
	RPC_Player_CB_StackItemGet = 36734,
	RPC_Player_SendMail = 36729,
	RPC_Player_CB_MailSent = 37114,
	RPC_Player_ReadMail = 37003,
	RPC_Player_DeleteMail = 36115,
	RPC_Player_CB_DeleteMail = 37751,
	RPC_Player_GetMailAttachment = 37679,
	RPC_Player_CB_GetMailAttachment = 39545,
	RPC_Player_SearchPlayerByName = 39307,
	RPC_Player_SearchOnlinePlayerByLevelRange = 35276,
	RPC_Player_CB_SearchOnlinePlayerByLevelRange = 37068,
	RPC_Player_SendFriendRequest = 37906,
	RPC_Player_CB_SendFriendRequest = 35912,
	RPC_Player_AcceptFriendRequest = 39450,
	RPC_Player_CB_AcceptFriendRequest = 39174,
	RPC_Player_DeleteFriend = 37795,
	RPC_Player_CB_DeleteFriend = 36981,
	RPC_Player_CB_PKBattleResult = 39171, //CHAR
	RPC_Player_CB_CollectionList = 37476,
	RPC_Player_PingCheck = 37014,
	RPC_Player_CB_PingCheck = 36793,
	RPC_Player_GetShareReward = 37538,
	RPC_Player_CB_ShareReward = 39229,
	RPC_Player_PerformNewbieAction = 35926,
    RPC_Player_CB_PerformNewbieAction = 36894,
    
    RPC_Player_GetRankingList = 37649,
    RPC_Player_CB_GetRankingList = 38817,

    RPC_Player_GetReviewReward = 36625,
    RPC_Player_CB_GetReviewReward = 37755,

    RPC_Player_CB_ResetStoryChapter = 36626,

    /// <summary>
    /// The random enemy request and reply codes alternate, each request followed by its own CB_
    /// code.
    /// </summary>
    RPC_Player_GetRandomEnemyList=35661,
    RPC_Player_CB_RandomEnemyList=37279,
    RPC_Player_GetRandomEnemyDetail=36709,
    RPC_Player_CB_GetRandomEnemyDetail=35684,
    RPC_Player_DoAttackRandomEnemy=38713,
    RPC_Player_CB_DoAttackRandomEnemy=35769,

    RPC_Player_SafeLockCard=39221,
    RPC_Player_CB_SafeLockCard=39044,

    RPC_Player_RefreshGMoney = 39988,
    RPC_Player_CB_RefreshGMoney = 38955,

    /// <summary>
    /// These guild sync codes are CB_ only. The guild requests follow, then their replies in the
    /// same order.
    /// </summary>
    RPC_Player_CB_SynNoGuild = 35738,
    RPC_Player_CB_SynGuild = 36913,
    RPC_Player_CB_SynGuildMember = 35462,
    RPC_Player_CB_SynGuildItemList = 35291,
    
    RPC_Player_GuildDoQuest = 37063,
    RPC_Player_GuildCreate = 36377,
    RPC_Player_GuildSearch = 39711,     
    RPC_Player_GuildApply = 36598,
    /// <summary>
    /// Its reply is named CB_GuildHistory, not CB_GuildGetHistory, so matching request to reply by
    /// name fails here.
    /// </summary>
    RPC_Player_GuildGetHistory = 36851,
    RPC_Player_GuildMemberFunction = 39160,
    RPC_Player_GuildEditInfoMsg = 38861,
    RPC_Player_GuildEditPost = 36258,
    RPC_Player_GuildSendChatMsg = 35409,
    RPC_Player_GuildItemBuy = 37254,
    RPC_Player_GuildGetApplyList = 39424,
    RPC_Player_GuildActivateBuff = 36366,   
    RPC_Player_GuildRerollBuff = 36549,
    RPC_Player_GuildChangeDefPost = 38205,
    RPC_Player_GuildGetBattleTargetList = 35042,
    RPC_Player_GuildDeclareBattle = 37890,
    RPC_Player_GuildBattleAttack = 39847,
    RPC_Player_GuildGetBattleHistory = 36112,

    RPC_Player_CB_GuildDoQuest = 36325,
    /// <summary>
    /// This reply has no request counterpart and is placed between the quest reply and the create
    /// reply.
    /// </summary>
    RPC_Player_CB_GuildQuestRewards = 35315,
    RPC_Player_CB_GuildCreate = 37329,
    RPC_Player_CB_GuildSearch = 36631,     
    RPC_Player_CB_GuildApply = 35051,
    RPC_Player_CB_GuildHistory = 37099,
    RPC_Player_CB_GuildMemberFunction = 37814,
    RPC_Player_CB_GuildEditInfoMsg = 39283,
    RPC_Player_CB_GuildEditPost = 35901,
    RPC_Player_CB_GuildSendChatMsg = 36198,
    RPC_Player_CB_GuildItemBuy = 39176,
    RPC_Player_CB_GuildGetApplyList = 36448,
    RPC_Player_CB_GuildActivateBuff = 37938,   
    RPC_Player_CB_GuildRerollBuff = 38751,
    RPC_Player_CB_GuildChangeDefPost = 37403,
    RPC_Player_CB_GuildGetBattleTargetList = 35441,
    RPC_Player_CB_GuildDeclareBattle = 38859,
    RPC_Player_CB_GuildBattleAttack = 36991,
    RPC_Player_CB_GuildGetBattleHistory = 39077,

    RPC_Player_GetHelper = 37745,
    RPC_Player_CB_GetHelper = 35745,
    /// <summary>
    /// No CB_ code of its own is declared for this request.
    /// </summary>
    RPC_Player_DoAttackRandomEnemyWithHelp = 35060,

    RPC_Player_SetEnableDefendTeam = 35519,
    RPC_Player_CB_SetEnableDefendTeam = 39145,

    /// <summary>
    /// Challenge quest has a reply plus a separate rewards callback, like the guild quest codes.
    /// </summary>
    RPC_Player_DoChallengeQuest = 39885,
    RPC_Player_CB_DoChallengeQuest = 38884,
    RPC_Player_CB_ChallengeQuestRewards = 35283,
    
	/// <summary>
	/// Every code above must stay at or below this end marker; the highest in use is RefreshGMoney
	/// at 39988.
	/// </summary>
	RPC_Player_ENUM_ED = 39999
}
