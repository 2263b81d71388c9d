/// <summary>
/// Stack item codes 20600–20699. Delete shares the request-state value 20640.
/// </summary>
public enum RPC_StackItem_Enum : ushort {
	StackItem_CLASSID = 20600,
	RPC_StackItem_ENUM_ST = 20600,

	RPC_StackItem_UP_STATE = 20605,

	RPC_StackItem_REQ_STATE = 20640,

	RPC_StackItem_Delete = RPC_StackItem_REQ_STATE,

	RPC_StackItem_ENUM_ED = 20699
}
