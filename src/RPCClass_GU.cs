/// <summary>
/// Message code blocks for guild-related classes, one enum per class. Each block spans 100 codes,
/// from a start equal to its class id up to an end marker, for example 21200 to 21299 for the
/// guild. Each block holds that class's update-state and request-state codes, which appear in
/// either numeric order.
/// </summary>
public enum RPC_RTPGuild_Enum : ushort {
	RTPGuild_CLASSID = 21200,
	/// <summary>
	/// This has the same value as the class id, so Enum.ToString on that number may return either
	/// name.
	/// </summary>
	RPC_RTPGuild_ENUM_ST = 21200,

	RPC_RTPGuild_UP_STATE = 21237,

	RPC_RTPGuild_REQ_STATE = 21272,

	RPC_RTPGuild_ENUM_ED = 21299
}

public enum RPC_RTPGuildMember_Enum : ushort {
	RTPGuildMember_CLASSID = 21300,
	RPC_RTPGuildMember_ENUM_ST = 21300,

	RPC_RTPGuildMember_UP_STATE = 21337,

	RPC_RTPGuildMember_REQ_STATE = 21303,

	RPC_RTPGuildMember_ENUM_ED = 21399
}

public enum RPC_RTPGuildInvite_Enum : ushort {
	RTPGuildInvite_CLASSID = 21400,
	RPC_RTPGuildInvite_ENUM_ST = 21400,

	RPC_RTPGuildInvite_UP_STATE = 21436,

	RPC_RTPGuildInvite_REQ_STATE = 21402,

	RPC_RTPGuildInvite_ENUM_ED = 21499
}

public enum RPC_RTPGuildHistory_Enum : ushort {
	RTPGuildHistory_CLASSID = 21500,
	RPC_RTPGuildHistory_ENUM_ST = 21500,

	RPC_RTPGuildHistory_UP_STATE = 21536,

	RPC_RTPGuildHistory_REQ_STATE = 21501,

	RPC_RTPGuildHistory_ENUM_ED = 21599
}

public enum RPC_RTPGuildBattleRecord_Enum : ushort {
	RTPGuildBattleRecord_CLASSID = 21700,
	RPC_RTPGuildBattleRecord_ENUM_ST = 21700,

	RPC_RTPGuildBattleRecord_UP_STATE = 21770,

	RPC_RTPGuildBattleRecord_REQ_STATE = 21773,

	RPC_RTPGuildBattleRecord_ENUM_ED = 21799
}
