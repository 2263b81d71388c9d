/// <summary>
/// Battle result codes 30600–30799, with update and request state codes inside.
/// </summary>
public enum RPC_BattleResult_Enum : ushort {
	BattleResult_CLASSID = 30600,
	RPC_BattleResult_ENUM_ST = 30600,

	RPC_BattleResult_UP_STATE = 30612,

	RPC_BattleResult_REQ_STATE = 30780,

	RPC_BattleResult_ENUM_ED = 30799
}
