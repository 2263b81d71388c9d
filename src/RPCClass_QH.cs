/// <summary>
/// Code blocks for quest history (20500–20599) and quests (33030–33039). The LAST and TEST members
/// are aliases of the request-state code, not new codes.
/// </summary>
public enum RPC_QuestHis_Enum : ushort {
	QuestHis_CLASSID = 20500,
	RPC_QuestHis_ENUM_ST = 20500,

	RPC_QuestHis_UP_STATE = 20505,

	RPC_QuestHis_REQ_STATE = 20541,

	RPC_QuestHis_LAST = RPC_QuestHis_REQ_STATE,

	RPC_QuestHis_ENUM_ED = 20599
}

public enum RPC_RTPQuest_Enum : ushort {
	RTPQuest_CLASSID = 33030,
	RPC_RTPQuest_ENUM_ST = 33030,

	RPC_RTPQuest_UP_STATE = 33037,

	RPC_RTPQuest_REQ_STATE = 33039,

	RPC_RTPQuest_TEST = RPC_RTPQuest_REQ_STATE,
	RPC_RTPQuest_TEST_TWO = RPC_RTPQuest_REQ_STATE,

	RPC_RTPQuest_ENUM_ED = 33039
}
