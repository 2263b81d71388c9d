/// <summary>
/// Friend codes 20400–20499, with adjacent update and request state codes 20454 and 20455.
/// </summary>
public enum RPC_RTPFriend_Enum : ushort {
	RTPFriend_CLASSID = 20400,
	RPC_RTPFriend_ENUM_ST = 20400,

	RPC_RTPFriend_UP_STATE = 20454,

	RPC_RTPFriend_REQ_STATE = 20455,

	RPC_RTPFriend_ENUM_ED = 20499
}
