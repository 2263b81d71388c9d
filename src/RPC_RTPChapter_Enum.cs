/// <summary>
/// Chapter codes 20700–20799. LAST aliases REQ_STATE, the highest code in use.
/// </summary>
public enum RPC_RTPChapter_Enum : ushort {
	RTPChapter_CLASSID = 20700,
	RPC_RTPChapter_ENUM_ST = 20700,

	RPC_RTPChapter_UP_STATE = 20704,

	RPC_RTPChapter_REQ_STATE = 20771,

	RPC_RTPChapter_LAST = RPC_RTPChapter_REQ_STATE,

	RPC_RTPChapter_ENUM_ED = 20799
}
