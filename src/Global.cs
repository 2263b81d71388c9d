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

	public Global()
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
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
