using System.Collections.Generic;
using Dradenia.Network;

/// <summary>
/// The state shared by the whole client, reached as Main.gGlobal.
/// </summary>
public class Global
{
	public CSVManager gCSVManager;
	public SocketTCP gSocketTCP;
	public MessageService gMessageService;
	// Written into the header of every outgoing packet.
	public RPCContext gContext = new RPCContext();

	// RPC id to its secret, filled by the _AddRpcEnum() of each RPC class.
	public Dictionary<ushort, uint> gSecretMap = new Dictionary<ushort, uint>();

	public MessageService.LoginResultEnum gLoginResult;
	public Player gPlayer;
	public List<uint> partnerList;
	public Dictionary<string, ServerList> gServerList = new Dictionary<string, ServerList>();
	public NetGroup gChargeShopData;

	public string m_LoginName;
	public string m_Password;

	public List<string> horseLightMsgList = new List<string>();
	public List<string> horseLightMsgListLoop = new List<string>();

	/// <summary>
	/// Becomes Main.gGlobal at once, because every _AddRpcEnum writes its secrets through it, and
	/// registers them all before any traffic. The first Player is a placeholder that CB_SynPlayer
	/// replaces.
	/// </summary>
	public Global()
	{
		Main.gGlobal = this;
		MessageService_Client._AddRpcEnum();
		Player_Client._AddRpcEnum();
		RTPAccount_Client._AddRpcEnum();
		RTPPartner_Client._AddRpcEnum();
		RTPItem_Client._AddRpcEnum();
		RTPMail_Client._AddRpcEnum();
		RTPFriend_Client._AddRpcEnum();
		QuestHis_Client._AddRpcEnum();
		StackItem_Client._AddRpcEnum();
		RTPChapter_Client._AddRpcEnum();
		RTPPreFightResult_Client._AddRpcEnum();
		RTPCardListReward_Client._AddRpcEnum();
		RTPRandomEnemy_Client._AddRpcEnum();
		RTPRandomEnemyRecord_Client._AddRpcEnum();
		RTPGuild_Client._AddRpcEnum();
		RTPGuildMember_Client._AddRpcEnum();
		RTPGuildInvite_Client._AddRpcEnum();
		RTPGuildHistory_Client._AddRpcEnum();
		RTPGuildBattleRecord_Client._AddRpcEnum();
		RTPTeamFormation_Client._AddRpcEnum();
		BattleUnit_Client._AddRpcEnum();
		BattleTurn_Client._AddRpcEnum();
		BattleResult_Client._AddRpcEnum();
		UpgradeInfo_Client._AddRpcEnum();
		RTPChargeShop_Client._AddRpcEnum();
		RTPQuest_Client._AddRpcEnum();

		gCSVManager = new CSVManager();
		gSocketTCP = new SocketTCP();
		gMessageService = new MessageService();
		gPlayer = new Player();
	}

	/// <summary>
	/// The secret of an RPC id, 0 for an id without entry. Called from the decode thread.
	/// </summary>
	public uint GetSecret(ushort rpcId)
	{
		uint secret;
		if (gSecretMap.TryGetValue(rpcId, out secret))
			return secret;
		return 0;
	}
}
