/// <summary>
/// Battle turn codes 30400–30599, holding update and request state codes.
/// </summary>
public enum RPC_BattleTurn_Enum : ushort {
	BattleTurn_CLASSID = 30400,
	RPC_BattleTurn_ENUM_ST = 30400,

	RPC_BattleTurn_UP_STATE = 30412,

	RPC_BattleTurn_REQ_STATE = 30550,

	RPC_BattleTurn_ENUM_ED = 30599
}
