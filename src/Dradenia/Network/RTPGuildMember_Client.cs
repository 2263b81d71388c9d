/*
 * Keeps a client copy of one guild member entry and applies the server's partial updates. Process
 * accepts only UP_STATE, calling ReadMask and then UpdateAttribute. UpdateAttribute tests nine
 * mask values in ascending order. For each set value it reads that group's fields into the private
 * struct and calls the matching OnUpdate hook. Unset groups are neither read nor reported, so the
 * packet must carry exactly the flagged groups in this order. Subclasses override the empty hooks
 * to act on changes.
 */
using UnityEngine;
using ClsData;
using Dradenia.Math;
using Dradenia.Network;
namespace Dradenia.Network
{
public  abstract class RTPGuildMember_Client: NetObject
{
	/// <summary>
	/// idMask covers guildUID and memberUID, and resourceMask covers resource and accResource.
	/// Every other field has its own mask value.
	/// </summary>
	private struct _fields
	{
		public uint guildUID;
		public uint memberUID;
		public string nickName;
		public ushort LV;
		public uint renown;
		public uint headIconID;
		public uint updateTime;
		public byte post;
		public uint resource;
		public uint accResource;
		public byte defPost;
	}

	/// <summary>
	/// Implicit numbering from 1 must match the server's bits: postMask is 7, resourceMask is
	/// 8 and defPostMask is 9.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1,
		infoMask,
		LVMask,
		RenownMask,
		HeadIconIDMask,
		UpdateTimeMask,
		postMask,
		resourceMask,
		defPostMask,
	}

	/// <summary>
	/// Holds the last values received. Fields whose group has not yet arrived keep their defaults.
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
	public byte post
	{
		get
		{
			return this.attribute.post;
		}
		set
		{
			this.attribute.post = value;
		}
	}
	public uint resource
	{
		get
		{
			return this.attribute.resource;
		}
		set
		{
			this.attribute.resource = value;
		}
	}
	public uint accResource
	{
		get
		{
			return this.attribute.accResource;
		}
		set
		{
			this.attribute.accResource = value;
		}
	}
	public byte defPost
	{
		get
		{
			return this.attribute.defPost;
		}
		set
		{
			this.attribute.defPost = value;
		}
	}
	/// <summary>
	/// Writes two fixed key/value pairs into the shared Main.gGlobal.gSecretMap and always returns
	/// 0.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[21337] = 1237139953u;
		Main.gGlobal.gSecretMap[21303] = 1616277231u;
		return 0;
	}

	public RTPGuildMember_Client()
	{
		this.classId = (ushort)RPC_RTPGuildMember_Enum.RTPGuildMember_CLASSID;
	}
	/// <summary>
	/// Any rpcID but UP_STATE is ignored. ReadMask reads from the buffer before the attribute
	/// values are read.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_RTPGuildMember_Enum)rpcID == RPC_RTPGuildMember_Enum.RPC_RTPGuildMember_UP_STATE)
		{
			this.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}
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
	public virtual void OnUpdateHeadIconID(uint headIconID)
	{

	}
	public virtual void OnUpdateUpdateTime(uint updateTime)
	{

	}
	public virtual void OnUpdatePost(byte post)
	{

	}
	/// <summary>
	/// resource and accResource share resourceMask, so they are always delivered together.
	/// </summary>
	public virtual void OnUpdateResource(uint resource, uint accResource)
	{

	}
	public virtual void OnUpdateDefPost(byte defPost)
	{

	}
	/// <summary>
	/// Blocks run in mask order, and each hook fires right after its own reads. Example: with
	/// values 3, 7 and 8 set, LV is read and reported, then post, then resource and accResource.
	/// The other six groups read nothing.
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
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.HeadIconIDMask))
		{
			packetBuff.Read(ref this.attribute.headIconID);
			this.OnUpdateHeadIconID(this.attribute.headIconID);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.UpdateTimeMask))
		{
			packetBuff.Read(ref this.attribute.updateTime);
			this.OnUpdateUpdateTime(this.attribute.updateTime);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.postMask))
		{
			packetBuff.Read(ref this.attribute.post);
			this.OnUpdatePost(this.attribute.post);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.resourceMask))
		{
			// accResource is read immediately after resource, so the pair is never reported half
			// updated.
			packetBuff.Read(ref this.attribute.resource);
			packetBuff.Read(ref this.attribute.accResource);
			this.OnUpdateResource(this.attribute.resource, this.attribute.accResource);
		}
		if (this.m_updateMask.IsUpdated((ushort)UpdateMask.defPostMask))
		{
			packetBuff.Read(ref this.attribute.defPost);
			this.OnUpdateDefPost(this.attribute.defPost);
		}
	}

}
}
