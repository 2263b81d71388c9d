/// <summary>
/// Card list reward codes 20900–20999. LAST aliases REQ_STATE 20945, while UP_STATE 20994 lies
/// above it.
/// </summary>
public enum RPC_RTPCardListReward_Enum : ushort {
	RTPCardListReward_CLASSID = 20900,
	RPC_RTPCardListReward_ENUM_ST = 20900,

	RPC_RTPCardListReward_UP_STATE = 20994,

	RPC_RTPCardListReward_REQ_STATE = 20945,

	RPC_RTPCardListReward_LAST = RPC_RTPCardListReward_REQ_STATE,

	RPC_RTPCardListReward_ENUM_ED = 20999
}
