/// <summary>
/// Partner codes 20100–20199, holding update and request state codes.
/// </summary>
public enum RPC_RTPPartner_Enum : ushort {
	RTPPartner_CLASSID = 20100,
	RPC_RTPPartner_ENUM_ST = 20100,

	RPC_RTPPartner_UP_STATE = 20155,

	RPC_RTPPartner_REQ_STATE = 20194,

	RPC_RTPPartner_ENUM_ED = 20199
}
