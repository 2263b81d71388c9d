/// <summary>
/// Battle unit codes 30200–30399, holding update and request state codes.
/// </summary>
public enum RPC_BattleUnit_Enum : ushort {
	BattleUnit_CLASSID = 30200,
	RPC_BattleUnit_ENUM_ST = 30200,

	RPC_BattleUnit_UP_STATE = 30278,

	RPC_BattleUnit_REQ_STATE = 30379,

	RPC_BattleUnit_ENUM_ED = 30399
}
