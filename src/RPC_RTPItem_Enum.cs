/// <summary>
/// Item codes 20200–20299, holding update and request state codes.
/// </summary>
public enum RPC_RTPItem_Enum : ushort {
	RTPItem_CLASSID = 20200,
	RPC_RTPItem_ENUM_ST = 20200,

	RPC_RTPItem_UP_STATE = 20255,

	RPC_RTPItem_REQ_STATE = 20225,

	RPC_RTPItem_ENUM_ED = 20299
}
