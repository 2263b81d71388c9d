/*
 * Keeps a client-side copy of one charge shop entry and refreshes it from server packets. Twenty
 * values sit in a private struct and are exposed through plain get/set properties. Process accepts
 * only the UP_STATE call: it runs ReadMask and then UpdateAttribute. When mask value 1 is set,
 * UpdateAttribute reads all twenty values in one fixed order and passes them to OnUpdateInfo. The
 * base OnUpdateInfo does nothing, so subclasses override it to react to a refreshed entry.
 */
using UnityEngine;
using ClsData;
using Dradenia.Math;
using Dradenia.Network;
namespace Dradenia.Network
{
public  abstract class RTPChargeShop_Client: NetObject
{
	/// <summary>
	/// Backing storage for every property. UpdateAttribute reads into these fields by ref, so each
	/// field's type picks the PacketBuff.Read overload that runs. Changing a type therefore changes
	/// what is taken from the packet at that position.
	/// </summary>
	private struct _fields
	{
		public uint chargebox_ListID;
		public uint chargebox_ProductID;
		public byte chargebox_GroupsNum;
		public string item_icon_id;
		public string chargebox_Name;
		public ushort chargebox_type;
		public ushort chargebox_Status;
		public ushort chargebox_Quota;
		public string chargebox_Description;
		public uint chargebox_BuyGprice;
		public uint chargebox_BuyMprice;
		public uint chargebox_BuyHprice;
		public uint chargebox_BuyReqStamp;
		public uint chargebox_Function;
		public uint chargebox_Consume;
		public uint chargebox_overlap;
		public uint Chargebox_SellMprice;
		public byte chargebox_Recommend;
		public string chargeShop_IAP;
		public uint chargebox_BuyGemPrice;
	}

	/// <summary>
	/// UpdateAttribute tests the literal 1 rather than this member. Both stand for the single group
	/// that holds all twenty values.
	/// </summary>
	private enum UpdateMask : ushort
	{
		InfoMask = 1,
	}

	/// <summary>
	/// The setters only change this local copy; nothing in this class sends values back. The next
	/// UP_STATE with mask value 1 set overwrites every field.
	/// </summary>
	private _fields attribute;
	public uint chargebox_ListID
	{
		get
		{
			return this.attribute.chargebox_ListID;
		}
		set
		{
			this.attribute.chargebox_ListID = value;
		}
	}
	public uint chargebox_ProductID
	{
		get
		{
			return this.attribute.chargebox_ProductID;
		}
		set
		{
			this.attribute.chargebox_ProductID = value;
		}
	}
	public byte chargebox_GroupsNum
	{
		get
		{
			return this.attribute.chargebox_GroupsNum;
		}
		set
		{
			this.attribute.chargebox_GroupsNum = value;
		}
	}
	public string item_icon_id
	{
		get
		{
			return this.attribute.item_icon_id;
		}
		set
		{
			this.attribute.item_icon_id = value;
		}
	}
	public string chargebox_Name
	{
		get
		{
			return this.attribute.chargebox_Name;
		}
		set
		{
			this.attribute.chargebox_Name = value;
		}
	}
	public ushort chargebox_type
	{
		get
		{
			return this.attribute.chargebox_type;
		}
		set
		{
			this.attribute.chargebox_type = value;
		}
	}
	public ushort chargebox_Status
	{
		get
		{
			return this.attribute.chargebox_Status;
		}
		set
		{
			this.attribute.chargebox_Status = value;
		}
	}
	public ushort chargebox_Quota
	{
		get
		{
			return this.attribute.chargebox_Quota;
		}
		set
		{
			this.attribute.chargebox_Quota = value;
		}
	}
	public string chargebox_Description
	{
		get
		{
			return this.attribute.chargebox_Description;
		}
		set
		{
			this.attribute.chargebox_Description = value;
		}
	}
	public uint chargebox_BuyGprice
	{
		get
		{
			return this.attribute.chargebox_BuyGprice;
		}
		set
		{
			this.attribute.chargebox_BuyGprice = value;
		}
	}
	public uint chargebox_BuyMprice
	{
		get
		{
			return this.attribute.chargebox_BuyMprice;
		}
		set
		{
			this.attribute.chargebox_BuyMprice = value;
		}
	}
	public uint chargebox_BuyHprice
	{
		get
		{
			return this.attribute.chargebox_BuyHprice;
		}
		set
		{
			this.attribute.chargebox_BuyHprice = value;
		}
	}
	public uint chargebox_BuyReqStamp
	{
		get
		{
			return this.attribute.chargebox_BuyReqStamp;
		}
		set
		{
			this.attribute.chargebox_BuyReqStamp = value;
		}
	}
	public uint chargebox_Function
	{
		get
		{
			return this.attribute.chargebox_Function;
		}
		set
		{
			this.attribute.chargebox_Function = value;
		}
	}
	public uint chargebox_Consume
	{
		get
		{
			return this.attribute.chargebox_Consume;
		}
		set
		{
			this.attribute.chargebox_Consume = value;
		}
	}
	public uint chargebox_overlap
	{
		get
		{
			return this.attribute.chargebox_overlap;
		}
		set
		{
			this.attribute.chargebox_overlap = value;
		}
	}
	public uint Chargebox_SellMprice
	{
		get
		{
			return this.attribute.Chargebox_SellMprice;
		}
		set
		{
			this.attribute.Chargebox_SellMprice = value;
		}
	}
	public byte chargebox_Recommend
	{
		get
		{
			return this.attribute.chargebox_Recommend;
		}
		set
		{
			this.attribute.chargebox_Recommend = value;
		}
	}
	public string chargeShop_IAP
	{
		get
		{
			return this.attribute.chargeShop_IAP;
		}
		set
		{
			this.attribute.chargeShop_IAP = value;
		}
	}
	public uint chargebox_BuyGemPrice
	{
		get
		{
			return this.attribute.chargebox_BuyGemPrice;
		}
		set
		{
			this.attribute.chargebox_BuyGemPrice = value;
		}
	}
	/// <summary>
	/// Writes two fixed key/value pairs into the shared Main.gGlobal.gSecretMap and always returns
	/// 0. Repeat calls write the same pairs again.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[31146] = 1647068637u;
		Main.gGlobal.gSecretMap[31149] = 1937115952u;
		return 0;
	}

	/// <summary>
	/// Sets classId to the literal 31000, where the other classes here use their enum's CLASSID
	/// member.
	/// </summary>
	public RTPChargeShop_Client()
	{
		this.classId = 31000;
	}
	/// <summary>
	/// Every rpcID other than UP_STATE is ignored. ReadMask runs before UpdateAttribute on the same
	/// buffer, so whatever ReadMask consumes comes before the values UpdateAttribute reads.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_RTPChargeShop_Enum)rpcID == RPC_RTPChargeShop_Enum.RPC_RTPChargeShop_UP_STATE)
		{
			this.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}
	/// <summary>
	/// Hook called once per applied update, after all twenty values are stored. An override sees
	/// the new values both in its arguments and through the properties.
	/// </summary>
	public virtual void OnUpdateInfo(uint chargebox_ListID, uint chargebox_ProductID, byte chargebox_GroupsNum, string item_icon_id, string chargebox_Name, ushort chargebox_type, ushort chargebox_Status, ushort chargebox_Quota, string chargebox_Description, uint chargebox_BuyGprice, uint chargebox_BuyMprice, uint chargebox_BuyHprice, uint chargebox_BuyReqStamp, uint chargebox_Function, uint chargebox_Consume, uint chargebox_overlap, uint Chargebox_SellMprice, byte chargebox_Recommend, string chargeShop_IAP, uint chargebox_BuyGemPrice)
	{

	}
	/// <summary>
	/// If mask value 1 is clear, nothing is read and no hook fires, so the buffer position and all
	/// stored values stay as they were. If it is set, each Read fills one field in sequence. A new
	/// field must be read at the exact position the packet carries it, or every later field comes
	/// out wrong.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (this.m_updateMask.IsUpdated(1))
		{
			packetBuff.Read(ref this.attribute.chargebox_ListID);
			packetBuff.Read(ref this.attribute.chargebox_ProductID);
			packetBuff.Read(ref this.attribute.chargebox_GroupsNum);
			packetBuff.Read(ref this.attribute.item_icon_id);
			packetBuff.Read(ref this.attribute.chargebox_Name);
			packetBuff.Read(ref this.attribute.chargebox_type);
			packetBuff.Read(ref this.attribute.chargebox_Status);
			packetBuff.Read(ref this.attribute.chargebox_Quota);
			packetBuff.Read(ref this.attribute.chargebox_Description);
			packetBuff.Read(ref this.attribute.chargebox_BuyGprice);
			packetBuff.Read(ref this.attribute.chargebox_BuyMprice);
			packetBuff.Read(ref this.attribute.chargebox_BuyHprice);
			packetBuff.Read(ref this.attribute.chargebox_BuyReqStamp);
			packetBuff.Read(ref this.attribute.chargebox_Function);
			packetBuff.Read(ref this.attribute.chargebox_Consume);
			packetBuff.Read(ref this.attribute.chargebox_overlap);
			packetBuff.Read(ref this.attribute.Chargebox_SellMprice);
			packetBuff.Read(ref this.attribute.chargebox_Recommend);
			packetBuff.Read(ref this.attribute.chargeShop_IAP);
			packetBuff.Read(ref this.attribute.chargebox_BuyGemPrice);
			// Runs only after all twenty reads finish, so the hook never sees a partly updated
			// entry.
			this.OnUpdateInfo(this.attribute.chargebox_ListID, this.attribute.chargebox_ProductID, this.attribute.chargebox_GroupsNum, this.attribute.item_icon_id, this.attribute.chargebox_Name, this.attribute.chargebox_type, this.attribute.chargebox_Status, this.attribute.chargebox_Quota, this.attribute.chargebox_Description, this.attribute.chargebox_BuyGprice, this.attribute.chargebox_BuyMprice, this.attribute.chargebox_BuyHprice, this.attribute.chargebox_BuyReqStamp, this.attribute.chargebox_Function, this.attribute.chargebox_Consume, this.attribute.chargebox_overlap, this.attribute.Chargebox_SellMprice, this.attribute.chargebox_Recommend, this.attribute.chargeShop_IAP, this.attribute.chargebox_BuyGemPrice);
		}
	}

}
}
