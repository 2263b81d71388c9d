/*
 * Keeps a client copy of one guild battle record, which the server updates in four groups. Process
 * passes only UP_STATE packets on, calling ReadMask and then UpdateAttribute. UpdateAttribute
 * tests the id, owner guild, other guild and battle result groups in that order. It reads each set
 * group's fields into the private struct, then calls that group's OnUpdate hook with the fresh
 * values. Clear groups are neither read nor reported. Subclasses override the empty hooks.
 */
using UnityEngine;
using ClsData;
using Dradenia.Math;
using Dradenia.Network;
namespace Dradenia.Network
{
public  abstract class RTPGuildBattleRecord_Client: NetObject
{
	/// <summary>
	/// Eleven fields in four groups: UID alone; ownerGuildUID with ownerSide; three fields for the
	/// other guild; five for the battle result.
	/// </summary>
	private struct _fields
	{
		public uint UID;
		public uint ownerGuildUID;
		public byte ownerSide;
		public uint otherGuildUID;
		public string otherGuildName;
		public ushort otherGuildLevel;
		public ushort attackerMark;
		public ushort defenderMark;
		public byte elementLost;
		public uint expLost;
		public uint battleStartTime;
	}

	/// <summary>
	/// Implicit numbering gives these the values 1 to 4. The battle result group gates the largest
	/// read, five fields.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1,
		ownerGuildInfoMask,
		otherGuildInfoMask,
		battleResultMask,
	}

	private _fields attribute;
	public uint UID
	{
		get
		{
			return this.attribute.UID;
		}
		set
		{
			this.attribute.UID = value;
		}
	}
	public uint ownerGuildUID
	{
		get
		{
			return this.attribute.ownerGuildUID;
		}
		set
		{
			this.attribute.ownerGuildUID = value;
		}
	}
	public byte ownerSide
	{
		get
		{
			return this.attribute.ownerSide;
		}
		set
		{
			this.attribute.ownerSide = value;
		}
	}
	public uint otherGuildUID
	{
		get
		{
			return this.attribute.otherGuildUID;
		}
		set
		{
			this.attribute.otherGuildUID = value;
		}
	}
	public string otherGuildName
	{
		get
		{
			return this.attribute.otherGuildName;
		}
		set
		{
			this.attribute.otherGuildName = value;
		}
	}
	public ushort otherGuildLevel
	{
		get
		{
			return this.attribute.otherGuildLevel;
		}
		set
		{
			this.attribute.otherGuildLevel = value;
		}
	}
	public ushort attackerMark
	{
		get
		{
			return this.attribute.attackerMark;
		}
		set
		{
			this.attribute.attackerMark = value;
		}
	}
	public ushort defenderMark
	{
		get
		{
			return this.attribute.defenderMark;
		}
		set
		{
			this.attribute.defenderMark = value;
		}
	}
	public byte elementLost
	{
		get
		{
			return this.attribute.elementLost;
		}
		set
		{
			this.attribute.elementLost = value;
		}
	}
	public uint expLost
	{
		get
		{
			return this.attribute.expLost;
		}
		set
		{
			this.attribute.expLost = value;
		}
	}
	public uint battleStartTime
	{
		get
		{
			return this.attribute.battleStartTime;
		}
		set
		{
			this.attribute.battleStartTime = value;
		}
	}
	/// <summary>
	/// Writes two fixed key/value pairs into the shared Main.gGlobal.gSecretMap and always returns
	/// 0.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[21770] = 1634541782u;
		Main.gGlobal.gSecretMap[21773] = 214591359u;
		return 0;
	}

	public RTPGuildBattleRecord_Client()
	{
		this.classId = (ushort)RPC_RTPGuildBattleRecord_Enum.RTPGuildBattleRecord_CLASSID;
	}
	/// <summary>
	/// Any rpcID other than UP_STATE is dropped. ReadMask reads from the buffer before the
	/// attribute values do.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_RTPGuildBattleRecord_Enum)rpcID == RPC_RTPGuildBattleRecord_Enum.RPC_RTPGuildBattleRecord_UP_STATE)
		{
			this.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}
	public virtual void OnUpdateId(uint UID)
	{

	}
	public virtual void OnUpdateOwnerGuildInfo(uint ownerGuildUID, byte ownerSide)
	{

	}
	public virtual void OnUpdateOtherGuildInfo(uint otherGuildUID, string otherGuildName, ushort otherGuildLevel)
	{

	}
	/// <summary>
	/// Both sides' marks, the losses and the start time share one mask value, so they arrive in a
	/// single call.
	/// </summary>
	public virtual void OnUpdateBattleResult(ushort attackerMark, ushort defenderMark, byte elementLost, uint expLost, uint battleStartTime)
	{

	}
	/// <summary>
	/// Example: with values 2 and 4 set, ownerGuildUID and ownerSide are read and reported, then
	/// the five result fields. UID and the other guild's fields keep their previous values.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref this.attribute.UID);
			this.OnUpdateId(this.attribute.UID);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.ownerGuildInfoMask))
		{
			packetBuff.Read(ref this.attribute.ownerGuildUID);
			packetBuff.Read(ref this.attribute.ownerSide);
			this.OnUpdateOwnerGuildInfo(this.attribute.ownerGuildUID, this.attribute.ownerSide);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.otherGuildInfoMask))
		{
			packetBuff.Read(ref this.attribute.otherGuildUID);
			packetBuff.Read(ref this.attribute.otherGuildName);
			// The level is read right after the string name, so the name's read must consume
			// exactly its own bytes for the level to come out right.
			packetBuff.Read(ref this.attribute.otherGuildLevel);
			this.OnUpdateOtherGuildInfo(this.attribute.otherGuildUID, this.attribute.otherGuildName, this.attribute.otherGuildLevel);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.battleResultMask))
		{
			packetBuff.Read(ref this.attribute.attackerMark);
			packetBuff.Read(ref this.attribute.defenderMark);
			packetBuff.Read(ref this.attribute.elementLost);
			packetBuff.Read(ref this.attribute.expLost);
			packetBuff.Read(ref this.attribute.battleStartTime);
			this.OnUpdateBattleResult(this.attribute.attackerMark, this.attribute.defenderMark, this.attribute.elementLost, this.attribute.expLost, this.attribute.battleStartTime);
		}
	}

}
}
