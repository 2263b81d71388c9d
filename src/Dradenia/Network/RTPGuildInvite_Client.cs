/*
 * Keeps a client copy of a guild invitation: two ids, a nickname, a level, renown, a message and a
 * creation time. Process lets only UP_STATE through, calling ReadMask and then UpdateAttribute.
 * UpdateAttribute tests six mask values in ascending order, reads each set group from the packet
 * and passes it to the matching OnUpdate hook. Groups that are not set keep their stored values.
 * The hooks do nothing here and exist to be overridden.
 */
using UnityEngine;
using ClsData;
using Dradenia.Math;
using Dradenia.Network;
namespace Dradenia.Network
{
public  abstract class RTPGuildInvite_Client: NetObject
{
	/// <summary>
	/// guildUID and memberUID form one group under idMask; every other field has a value of its
	/// own.
	/// </summary>
	private struct _fields
	{
		public uint guildUID;
		public uint memberUID;
		public string nickName;
		public ushort LV;
		public uint renown;
		public string msg;
		public uint createTime;
	}

	/// <summary>
	/// There is no head icon bit here, so msgMask is 5 and createTimeMask is 6, the bits
	/// UpdateAttribute tests.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1,
		infoMask,
		LVMask,
		RenownMask,
		msgMask,
		createTimeMask,
	}

	/// <summary>
	/// Holds the last received values; strings stay null until their group first arrives.
	/// </summary>
	private _fields attribute;
	public uint guildUID
	{
		get
		{
			return this.attribute.guildUID;
		}
		set
		{
			this.attribute.guildUID = value;
		}
	}
	public uint memberUID
	{
		get
		{
			return this.attribute.memberUID;
		}
		set
		{
			this.attribute.memberUID = value;
		}
	}
	public string nickName
	{
		get
		{
			return this.attribute.nickName;
		}
		set
		{
			this.attribute.nickName = value;
		}
	}
	public ushort LV
	{
		get
		{
			return this.attribute.LV;
		}
		set
		{
			this.attribute.LV = value;
		}
	}
	public uint renown
	{
		get
		{
			return this.attribute.renown;
		}
		set
		{
			this.attribute.renown = value;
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
		Main.gGlobal.gSecretMap[21436] = 856108545u;
		Main.gGlobal.gSecretMap[21402] = 1703504835u;
		return 0;
	}

	public RTPGuildInvite_Client()
	{
		this.classId = (ushort)RPC_RTPGuildInvite_Enum.RTPGuildInvite_CLASSID;
	}
	/// <summary>
	/// Handles only UP_STATE. ReadMask consumes its part of the buffer before UpdateAttribute reads
	/// the values.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_RTPGuildInvite_Enum)rpcID == RPC_RTPGuildInvite_Enum.RPC_RTPGuildInvite_UP_STATE)
		{
			this.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}
	/// <summary>
	/// Both ids arrive under idMask and are reported together.
	/// </summary>
	public virtual void OnUpdateId(uint guildUID, uint memberUID)
	{

	}
	public virtual void OnUpdateInfo(string nickName)
	{

	}
	public virtual void OnUpdateLV(ushort LV)
	{

	}
	public virtual void OnUpdateRenown(uint renown)
	{

	}
	public virtual void OnUpdateMsg(string msg)
	{

	}
	public virtual void OnUpdateCreateTime(uint createTime)
	{

	}
	/// <summary>
	/// Example: with values 1 and 5 set, guildUID and memberUID are read and reported, then msg is
	/// read and OnUpdateMsg fires. The nickname, level, renown and time keep their earlier values.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref this.attribute.guildUID);
			packetBuff.Read(ref this.attribute.memberUID);
			this.OnUpdateId(this.attribute.guildUID, this.attribute.memberUID);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
		{
			packetBuff.Read(ref this.attribute.nickName);
			this.OnUpdateInfo(this.attribute.nickName);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.LVMask))
		{
			packetBuff.Read(ref this.attribute.LV);
			this.OnUpdateLV(this.attribute.LV);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.RenownMask))
		{
			packetBuff.Read(ref this.attribute.renown);
			this.OnUpdateRenown(this.attribute.renown);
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
