/*
 * Keeps a client-side copy of a friend record and applies partial updates from the server. Process
 * handles only the UP_STATE call: ReadMask first, then UpdateAttribute. UpdateAttribute tests ten
 * mask values in ascending order. For each set value it reads that group's fields into the private
 * struct and calls the matching OnUpdate hook. Groups whose value is clear are skipped without
 * reading, so the reads only line up if the packet carries exactly the set groups in that order.
 * The hooks are empty here for subclasses to override.
 */
using UnityEngine;
using ClsData;
using Dradenia.Math;
using Dradenia.Network;
namespace Dradenia.Network
{
public  abstract class RTPFriend_Client: NetObject
{
	/// <summary>
	/// Fields map to mask values group by group. UID and fullNameUID share idMask (1), guildUID and
	/// guildName share guildInfoMask (9), and each other field has its own value.
	/// </summary>
	private struct _fields
	{
		public uint UID;
		public uint fullNameUID;
		public string nickName;
		public ushort LV;
		public uint renown;
		public uint headIconID;
		public uint defendHeadIconID;
		public uint updateTime;
		public bool canFight;
		public uint guildUID;
		public string guildName;
		public byte enableDefendTeam;
	}

	/// <summary>
	/// Values are numbered implicitly from 1 and are the bits UpdateAttribute tests. Inserting
	/// a member in the middle renumbers every later bit.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1,
		infoMask,
		LVMask,
		RenownMask,
		HeadIconIDMask,
		DefendHeadIconIDMask,
		UpdateTimeMask,
		CanFightMask,
		guildInfoMask,
		EnableDefendTeamMask,
	}

	/// <summary>
	/// Holds the last values received. A group that has never been updated keeps its default: 0,
	/// false, or null for the strings.
	/// </summary>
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
	public uint fullNameUID
	{
		get
		{
			return this.attribute.fullNameUID;
		}
		set
		{
			this.attribute.fullNameUID = value;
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
	public uint headIconID
	{
		get
		{
			return this.attribute.headIconID;
		}
		set
		{
			this.attribute.headIconID = value;
		}
	}
	public uint defendHeadIconID
	{
		get
		{
			return this.attribute.defendHeadIconID;
		}
		set
		{
			this.attribute.defendHeadIconID = value;
		}
	}
	public uint updateTime
	{
		get
		{
			return this.attribute.updateTime;
		}
		set
		{
			this.attribute.updateTime = value;
		}
	}
	public bool canFight
	{
		get
		{
			return this.attribute.canFight;
		}
		set
		{
			this.attribute.canFight = value;
		}
	}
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
	public string guildName
	{
		get
		{
			return this.attribute.guildName;
		}
		set
		{
			this.attribute.guildName = value;
		}
	}
	public byte enableDefendTeam
	{
		get
		{
			return this.attribute.enableDefendTeam;
		}
		set
		{
			this.attribute.enableDefendTeam = value;
		}
	}
	/// <summary>
	/// Writes two fixed key/value pairs into the shared Main.gGlobal.gSecretMap and always returns
	/// 0.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[20454] = 1802904396u;
		Main.gGlobal.gSecretMap[20455] = 1181040541u;
		return 0;
	}

	/// <summary>
	/// classId is the enum's CLASSID member cast to ushort.
	/// </summary>
	public RTPFriend_Client()
	{
		this.classId = (ushort)RPC_RTPFriend_Enum.RTPFriend_CLASSID;
	}
	/// <summary>
	/// Only UP_STATE is handled. ReadMask consumes its part of the buffer before UpdateAttribute
	/// reads the attribute values.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_RTPFriend_Enum)rpcID == RPC_RTPFriend_Enum.RPC_RTPFriend_UP_STATE)
		{
			this.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}
	/// <summary>
	/// Both ids arrive under one mask value, so they are reported together in one call.
	/// </summary>
	public virtual void OnUpdateId(uint UID, uint fullNameUID)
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
	public virtual void OnUpdateHeadIconID(uint headIconID)
	{

	}
	public virtual void OnUpdateDefendHeadIconID(uint defendHeadIconID)
	{

	}
	public virtual void OnUpdateUpdateTime(uint updateTime)
	{

	}
	public virtual void OnUpdateCanFight(bool canFight)
	{

	}
	public virtual void OnUpdateGuildInfo(uint guildUID, string guildName)
	{

	}
	public virtual void OnUpdateEnableDefendTeam(byte enableDefendTeam)
	{

	}
	/// <summary>
	/// Each block reads and notifies before the next value is tested. A hook therefore sees earlier
	/// groups already applied and later groups still old. Example: with values 3 and 9 set, LV is
	/// read and OnUpdateLV fires, then guildUID and guildName are read and OnUpdateGuildInfo fires.
	/// The other eight blocks read nothing.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref this.attribute.UID);
			packetBuff.Read(ref this.attribute.fullNameUID);
			this.OnUpdateId(this.attribute.UID, this.attribute.fullNameUID);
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
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.HeadIconIDMask))
		{
			packetBuff.Read(ref this.attribute.headIconID);
			this.OnUpdateHeadIconID(this.attribute.headIconID);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.DefendHeadIconIDMask))
		{
			packetBuff.Read(ref this.attribute.defendHeadIconID);
			this.OnUpdateDefendHeadIconID(this.attribute.defendHeadIconID);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.UpdateTimeMask))
		{
			packetBuff.Read(ref this.attribute.updateTime);
			this.OnUpdateUpdateTime(this.attribute.updateTime);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.CanFightMask))
		{
			packetBuff.Read(ref this.attribute.canFight);
			this.OnUpdateCanFight(this.attribute.canFight);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.guildInfoMask))
		{
			// The id and name are read back to back and reported in one call, so the hook never
			// gets a new guild id paired with an old name.
			packetBuff.Read(ref this.attribute.guildUID);
			packetBuff.Read(ref this.attribute.guildName);
			this.OnUpdateGuildInfo(this.attribute.guildUID, this.attribute.guildName);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.EnableDefendTeamMask))
		{
			packetBuff.Read(ref this.attribute.enableDefendTeam);
			this.OnUpdateEnableDefendTeam(this.attribute.enableDefendTeam);
		}
	}

}
}
