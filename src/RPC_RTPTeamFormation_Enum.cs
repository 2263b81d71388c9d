/// <summary>
/// Team formation codes 21800–21899. ClientSelectTeam is an alias of the request-state code 21804,
/// not a new code.
/// </summary>
public enum RPC_RTPTeamFormation_Enum : ushort {
	RTPTeamFormation_CLASSID = 21800,
	RPC_RTPTeamFormation_ENUM_ST = 21800,

	RPC_RTPTeamFormation_UP_STATE = 21869,

	RPC_RTPTeamFormation_REQ_STATE = 21804,

	RPC_RTPTeamFormation_ClientSelectTeam = RPC_RTPTeamFormation_REQ_STATE,

	RPC_RTPTeamFormation_ENUM_ED = 21899
}
