/// <summary>
/// Charge shop codes 31000–31199, a 200-code block, holding update and request state codes.
/// </summary>
public enum RPC_RTPChargeShop_Enum : ushort {
	RTPChargeShop_CLASSID = 31000,
	RPC_RTPChargeShop_ENUM_ST = 31000,

	RPC_RTPChargeShop_UP_STATE = 31146,

	RPC_RTPChargeShop_REQ_STATE = 31149,

	RPC_RTPChargeShop_ENUM_ED = 31199
}
