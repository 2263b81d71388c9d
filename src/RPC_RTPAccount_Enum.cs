/// <summary>
/// Account codes 20000–20099. LAST aliases REQ_STATE, the highest code, and AddValueResult sits
/// lower.
/// </summary>
public enum RPC_RTPAccount_Enum : ushort {
	RTPAccount_CLASSID = 20000,
	RPC_RTPAccount_ENUM_ST = 20000,

	RPC_RTPAccount_UP_STATE = 20056,

	RPC_RTPAccount_REQ_STATE = 20095,

	RPC_RTPAccount_CB_AddValueResult = 20018,
	RPC_RTPAccount_LAST = RPC_RTPAccount_REQ_STATE,
	RPC_RTPAccount_ENUM_ED = 20099
}
