/// <summary>
/// Codes lie between 2000 and 2999, and unlike the other protocol enums this one has no CLASSID
/// member.
/// </summary>
public enum RPC_MessageService_Enum : ushort {
	RPC_MessageService_ENUM_ST = 2000,

	RPC_MessageService_RegisterProxy = 2902, // W
	RPC_MessageService_UnregisterProxy = 2991, // W
	RPC_MessageService_ReleaseSession = 2365, // W
	RPC_MessageService_ClientDisconnect = 2199, // W
	RPC_MessageService_RegisterAccount = 2880,
	RPC_MessageService_StartLogin = 2328,
	RPC_MessageService_Reconnect = 2566,
	RPC_MessageService_CB_LoginResult = 2571,
	RPC_MessageService_CB_SynPlayer = 2450,
	RPC_MessageService_CB_CreateAccountResult = 2862,
	RPC_MessageService_CB_ReciveMessage = 2802,
	RPC_MessageService_CB_Logout = 2306,
	RPC_MessageService_BuyIAPItem = 2214,

	RPC_MessageService_ENUM_ED = 2999
}
