/*
 * Keeps a client copy of one guild history entry: a message type, its text and a creation time,
 * each under its own mask value (1, 2, 3). Process forwards UP_STATE packets to ReadMask and then
 * UpdateAttribute. UpdateAttribute reads each flagged value in that order and calls its empty,
 * overridable hook.
 */
using UnityEngine;
using ClsData;
using Dradenia.Math;
using Dradenia.Network;
namespace Dradenia.Network
{
public  abstract class RTPGuildHistory_Client: NetObject
{
	private struct _fields
	{
		public byte msgType;
		public string msg;
		public uint createTime;
	}

	private enum UpdateMask : ushort
	{
		msgTypeMask = 1,
		msgMask,
		createTimeMask,
	}

	private _fields attribute;
	public byte msgType
	{
		get
		{
			return this.attribute.msgType;
		}
		set
		{
			this.attribute.msgType = value;
		}
	}
	public string msg
	{
		get
		{
			return this.attribute.msg;
		}
		set
		{
			this.attribute.msg = value;
		}
	}
	public uint createTime
	{
		get
		{
			return this.attribute.createTime;
		}
		set
		{
			this.attribute.createTime = value;
		}
	}
	/// <summary>
	/// Writes two fixed key/value pairs into the shared Main.gGlobal.gSecretMap and always returns
	/// 0.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[21536] = 475142673u;
		Main.gGlobal.gSecretMap[21501] = 1790732440u;
		return 0;
	}

	public RTPGuildHistory_Client()
	{
		this.classId = (ushort)RPC_RTPGuildHistory_Enum.RTPGuildHistory_CLASSID;
	}
	/// <summary>
	/// Only UP_STATE is processed, and ReadMask runs before any value is read.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_RTPGuildHistory_Enum)rpcID == RPC_RTPGuildHistory_Enum.RPC_RTPGuildHistory_UP_STATE)
		{
			this.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}
	public virtual void OnUpdateMsgType(byte msgType)
	{

	}
	public virtual void OnUpdateMsg(string msg)
	{

	}
	public virtual void OnUpdateCreateTime(uint createTime)
	{

	}
	/// <summary>
	/// Each field has its own value, so a packet can change the text alone while the type and time
	/// stay as stored.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.msgTypeMask))
		{
			packetBuff.Read(ref this.attribute.msgType);
			this.OnUpdateMsgType(this.attribute.msgType);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.msgMask))
		{
			packetBuff.Read(ref this.attribute.msg);
			this.OnUpdateMsg(this.attribute.msg);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.createTimeMask))
		{
			packetBuff.Read(ref this.attribute.createTime);
			this.OnUpdateCreateTime(this.attribute.createTime);
		}
	}

}
}
