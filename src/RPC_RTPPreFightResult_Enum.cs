/// <summary>
/// Pre-fight result codes 20800–20899, holding update and request state codes.
/// </summary>
public enum RPC_RTPPreFightResult_Enum : ushort {
	RTPPreFightResult_CLASSID = 20800,
	RPC_RTPPreFightResult_ENUM_ST = 20800,

	RPC_RTPPreFightResult_UP_STATE = 20895,

	RPC_RTPPreFightResult_REQ_STATE = 20814,

	RPC_RTPPreFightResult_ENUM_ED = 20899
}
