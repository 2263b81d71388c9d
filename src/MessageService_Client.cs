/*
 * Carries the message service's wire protocol. Process takes an RPC id, reads that RPC's fields
 * from the packet in a fixed order and passes them to an abstract CB_ method that a subclass
 * implements. RegisterAccount, StartLogin, Reconnect and BuyIAPItem build outgoing packets and
 * hand them to the global TCP socket. _AddRpcEnum stores one uint per RPC id of this service in
 * Main.gGlobal.gSecretMap. In every sender and in Process, the order of writes and reads must
 * match the server's layout field for field.
 */
using UnityEngine;
using System.Collections.Generic;

using Dradenia.Network;

public abstract class MessageService_Client
{
	/// <summary>
	/// Overwrites any earlier gSecretMap entry for these ids, and several ids get 0. The return
	/// value is always 0.
	/// </summary>
	static public int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_RETIRE] = (uint)0;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_CB_LoginResult] = (uint)0;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_CB_Logout] = (uint)0;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_Reconnect] = (uint)0;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_LOGIN] = (uint)0;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_RegisterAccount] = (uint)1541810876;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_STARTLOGIN] = (uint)2072126938;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_Reconnect2] = (uint)1591364158;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_CB_RequestPlayerInfoResult] = (uint)171401749;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_SynPlayer] = (uint)1317210160;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_CB_CreateAccountResult] = (uint)604122330;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_CB_ReciveMessage] = (uint)1077038294;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_CB_SynPlayer] = (uint)789863906;
		Main.gGlobal.gSecretMap[(ushort)RPC_MessageService_Enum.RPC_MessageService_EX_IAPBuy] = (uint)181691694;
		return 0;
	}

	public void Process(ushort rpcID, Dradenia.Network.PacketBuff packetBuff)
	{
		// Shared by the object-creating case below, which resets it before reading.
		ushort classId = 0;
		// An rpc id without a case falls through, leaving packetBuff unread and calling no
		// callback.
		switch ((RPC_MessageService_Enum)rpcID)
		{
			case RPC_MessageService_Enum.RPC_MessageService_CB_LoginResult:
				{
					System.UInt16 loginResult = 0;
					packetBuff.Read(ref loginResult);

					CB_LoginResult(loginResult);
				}
				break;
			case RPC_MessageService_Enum.RPC_MessageService_CB_SynPlayer:
				{
					classId = 0;
					// The class id is read first so that CreateObject can build the concrete type,
					// which the next Read then fills. MessageService casts the result to Player.
					packetBuff.Read(ref classId);
					Dradenia.Network.NetObject player = Dradenia.Network.NetObject.CreateObject(classId);
					packetBuff.Read(ref player);
					// The server time comes after the object's fields, so it can only be read once
					// the object has been consumed.
					System.UInt32 iServerTime = 0;
					packetBuff.Read(ref iServerTime);

					CB_SynPlayer(player, iServerTime);
				}
				break;
			case RPC_MessageService_Enum.RPC_MessageService_CB_CreateAccountResult:
				{
					System.UInt32 acctID = 0;
					packetBuff.Read(ref acctID);
					System.Byte result = 0;
					packetBuff.Read(ref result);
					System.Byte acctType = 0;
					packetBuff.Read(ref acctType);

					CB_CreateAccountResult(acctID, result, acctType);
				}
				break;
			case RPC_MessageService_Enum.RPC_MessageService_CB_ReciveMessage:
				{
					// Both lists are created empty for Read to fill. CB_ReciveMessage later drops
					// the batch unless their counts match.
					System.Collections.Generic.List<string> text = new System.Collections.Generic.List<string>();
					packetBuff.Read(ref text);
					System.Collections.Generic.List<ushort> messageType = new System.Collections.Generic.List<ushort>();
					packetBuff.Read(ref messageType);

					CB_ReciveMessage(text, messageType);
				}
				break;
			case RPC_MessageService_Enum.RPC_MessageService_CB_Logout:
				{
					System.Boolean bLogout = false;
					// Defaults to false and is overwritten by the value read from the packet.
					packetBuff.Read(ref bLogout);

					CB_Logout(bLogout);
				}
				break;

		}		
	}


	public abstract void CB_LoginResult(System.UInt16 loginResult);
	/// <summary>
	/// Every sender follows the same sequence: get a buffer, write the header with its RPC id,
	/// write the arguments in wire order, then call WritePackSize once the body is complete, and
	/// finally send through the global socket.
	/// </summary>
	public void RegisterAccount(System.String loginName, System.String password, System.String nickName, System.Byte gangster, System.Byte acctType, System.String email, System.Byte phoneType)
	{
		Dradenia.Network.PacketBuff packetBuff = Dradenia.Network.PacketBuff.CreateInstance();
		packetBuff.WritePackHeader((ushort)RPC_MessageService_Enum.RPC_MessageService_EX_RegisterAccount);
		packetBuff.Write(loginName);
		packetBuff.Write(password);
		packetBuff.Write(nickName);
		packetBuff.Write(gangster);
		packetBuff.Write(acctType);
		packetBuff.Write(email);
		packetBuff.Write(phoneType);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}

	public void StartLogin(System.UInt32 ip, System.String loginName, System.String password, System.Boolean bReconnect, System.Byte acctType)
	{
		Dradenia.Network.PacketBuff packetBuff = Dradenia.Network.PacketBuff.CreateInstance();
		packetBuff.WritePackHeader((ushort)RPC_MessageService_Enum.RPC_MessageService_EX_STARTLOGIN);
		// The ip goes out as a 32-bit unsigned value ahead of the credentials, and bReconnect and
		// acctType follow them.
		packetBuff.Write(ip);
		packetBuff.Write(loginName);
		packetBuff.Write(password);
		packetBuff.Write(bReconnect);
		packetBuff.Write(acctType);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}

	public void Reconnect(System.String loginName, System.String password, System.Byte acctType)
	{
		Dradenia.Network.PacketBuff packetBuff = Dradenia.Network.PacketBuff.CreateInstance();
		// Uses the EX_Reconnect2 id, not EX_Reconnect, and carries only the name, password and
		// account type.
		packetBuff.WritePackHeader((ushort)RPC_MessageService_Enum.RPC_MessageService_EX_Reconnect2);
		packetBuff.Write(loginName);
		packetBuff.Write(password);
		packetBuff.Write(acctType);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}

	public abstract void CB_SynPlayer(Dradenia.Network.NetObject player, System.UInt32 iServerTime);
	public abstract void CB_CreateAccountResult(System.UInt32 acctID, System.Byte result, System.Byte acctType);
	/// <summary>
	/// Sends the purchase key, a type byte, IAPData and the currency name in that order under
	/// EX_IAPBuy.
	/// </summary>
	public void BuyIAPItem(string IAPKey, byte iapType, string IAPData, string currencyName)
	{
		Dradenia.Network.PacketBuff packetBuff = Dradenia.Network.PacketBuff.CreateInstance();
		packetBuff.WritePackHeader((ushort)RPC_MessageService_Enum.RPC_MessageService_EX_IAPBuy);
		packetBuff.Write(IAPKey);
		packetBuff.Write(iapType);
		packetBuff.Write(IAPData);
		packetBuff.Write(currencyName);
		packetBuff.WritePackSize();
		Main.gGlobal.gSocketTCP.RPCSend(packetBuff, true);
	}

	public abstract void CB_ReciveMessage(System.Collections.Generic.List<string> text, System.Collections.Generic.List<System.UInt16> messageType);
	public abstract void CB_Logout(System.Boolean bLogout);
}
