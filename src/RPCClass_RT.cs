/// <summary>
/// Code blocks for random enemies (21000–21099) and their records (21100–21199), each starting at
/// its class id and holding an update-state and a request-state code.
/// </summary>
public enum RPC_RTPRandomEnemy_Enum : ushort {
	RTPRandomEnemy_CLASSID = 21000,
	RPC_RTPRandomEnemy_ENUM_ST = 21000,

	RPC_RTPRandomEnemy_UP_STATE = 21038,

	RPC_RTPRandomEnemy_REQ_STATE = 21042,

	RPC_RTPRandomEnemy_ENUM_ED = 21099
}

public enum RPC_RTPRandomEnemyRecord_Enum : ushort {
	RTPRandomEnemyRecord_CLASSID = 21100,
	RPC_RTPRandomEnemyRecord_ENUM_ST = 21100,

	RPC_RTPRandomEnemyRecord_UP_STATE = 21138,

	RPC_RTPRandomEnemyRecord_REQ_STATE = 21173,

	RPC_RTPRandomEnemyRecord_ENUM_ED = 21199
}
