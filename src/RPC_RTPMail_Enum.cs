/// <summary>
/// Mail codes 20300–20399, holding update and request state codes.
/// </summary>
public enum RPC_RTPMail_Enum : ushort {
	RTPMail_CLASSID = 20300,
	RPC_RTPMail_ENUM_ST = 20300,

	RPC_RTPMail_UP_STATE = 20354,

	RPC_RTPMail_REQ_STATE = 20324,

	RPC_RTPMail_ENUM_ED = 20399
}
