/// <summary>
/// Upgrade info codes 30800–30999. ClientAddExp shares the request-state value 30919.
/// </summary>
public enum RPC_UpgradeInfo_Enum : ushort {
	UpgradeInfo_CLASSID = 30800,
	RPC_UpgradeInfo_ENUM_ST = 30800,

	RPC_UpgradeInfo_UP_STATE = 30947,

	RPC_UpgradeInfo_REQ_STATE = 30919,

	RPC_UpgradeInfo_ClientAddExp = RPC_UpgradeInfo_REQ_STATE,

	RPC_UpgradeInfo_ENUM_ED = 30999
}
