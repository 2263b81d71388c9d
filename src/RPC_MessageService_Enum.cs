/// <summary>
/// Message service codes in the 2000–2999 block, with no class id member. Connection, login and
/// account requests sit beside CB_ codes for replies, and the EX_ names that follow share the same
/// code space.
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

	// Names the client code uses: aliases of the members above, or own codes where none matches.
	RPC_MessageService_EX_RegisterAccount = RPC_MessageService_RegisterAccount,
	RPC_MessageService_EX_STARTLOGIN = RPC_MessageService_StartLogin,
	RPC_MessageService_EX_Reconnect2 = RPC_MessageService_Reconnect,
	RPC_MessageService_EX_IAPBuy = RPC_MessageService_BuyIAPItem,
	/// <summary>
	/// Own codes 2001–2005 sit just above the block start and below 2199, the lowest code listed
	/// earlier, so none of them collides.
	/// </summary>
	RPC_MessageService_EX_RETIRE = 2001,
	RPC_MessageService_EX_Reconnect = 2002,
	RPC_MessageService_EX_LOGIN = 2003,
	RPC_MessageService_CB_RequestPlayerInfoResult = 2004,
	RPC_MessageService_EX_SynPlayer = 2005,

	RPC_MessageService_ENUM_ED = 2999
}
