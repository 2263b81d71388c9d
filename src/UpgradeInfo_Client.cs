/*
 * Mirrors a partner's upgrade state: partner id, level, experience, next-level experience, three
 * base stats and rarity. An UP_STATE packet goes through ReadMask and then UpdateAttribute.
 * UpdateAttribute reads only the flagged groups, in mask order, into the attribute struct and
 * fires one empty OnUpdate hook per group for a subclass to override.
 */
using UnityEngine;

using Dradenia.Network;

/*
*这份代码是编译器自动生成的，不要修改!
*/
public abstract class UpgradeInfo_Client : NetObject
{

	private struct _fields
	{
		public System.UInt32 partner_id;
		/// <summary>
		/// LV is 16 bits and rare is a single byte, and Read uses each field's own width, so
		/// changing a type here changes how many bytes the packet must contain.
		/// </summary>
		public System.UInt16 LV;
		public System.UInt32 exp;
		public System.UInt32 nextExp;
		public System.UInt32 base_STR;
		public System.UInt32 base_INT;
		public System.UInt32 base_ARMS;
		public System.Byte rare;
	}

	private enum UpdateMask : ushort
	{
		infoMask = 1,
		LVMask = 2,
		expMask = 3,
		nextExpMask = 4,
		attributeMask = 5,
		rareMask = 6,
	}
	private UpgradeInfo_Client._fields attribute;

	public UpgradeInfo_Client()
	{
		classId = (ushort)RPC_UpgradeInfo_Enum.UpgradeInfo_CLASSID;
	}

	public System.UInt32 partner_id
	{
		get { return attribute.partner_id;} 
		set { attribute.partner_id = value;} 
	}

	public System.UInt16 LV
	{
		get { return attribute.LV;} 
		set { attribute.LV = value;} 
	}

	public System.UInt32 exp
	{
		get { return attribute.exp;} 
		set { attribute.exp = value;} 
	}

	public System.UInt32 nextExp
	{
		get { return attribute.nextExp;} 
		set { attribute.nextExp = value;} 
	}

	public System.UInt32 base_STR
	{
		get { return attribute.base_STR;} 
		set { attribute.base_STR = value;} 
	}

	public System.UInt32 base_INT
	{
		get { return attribute.base_INT;} 
		set { attribute.base_INT = value;} 
	}

	public System.UInt32 base_ARMS
	{
		get { return attribute.base_ARMS;} 
		set { attribute.base_ARMS = value;} 
	}

	public System.Byte rare
	{
		get { return attribute.rare;} 
		set { attribute.rare = value;} 
	}
	/// <summary>
	/// Stores values for UP_STATE and ClientAddExp in gSecretMap, replacing earlier entries, and
	/// returns 0.
	/// </summary>
	static public int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)RPC_UpgradeInfo_Enum.RPC_UpgradeInfo_UP_STATE] = (uint)261582268;
		Main.gGlobal.gSecretMap[(ushort)RPC_UpgradeInfo_Enum.RPC_UpgradeInfo_ClientAddExp] = (uint)1762595206;
		return 0;
	}

	public override void Process(ushort rpcID, Dradenia.Network.PacketBuff packetBuff)
	{
		switch ((RPC_UpgradeInfo_Enum)rpcID)
		{
			case RPC_UpgradeInfo_Enum.RPC_UpgradeInfo_UP_STATE:
				{
					ReadMask(packetBuff);
					UpdateAttribute(packetBuff);
					break;
				}
		}		
	}

	virtual public void OnUpdateInfo(System.UInt32 partner_id)
	{
	}
	virtual public void OnUpdateLV(System.UInt16 LV)
	{
	}
	virtual public void OnUpdateExp(System.UInt32 exp)
	{
	}
	virtual public void OnUpdateNextExp(System.UInt32 nextExp)
	{
	}
	virtual public void OnUpdateAttribute(System.UInt32 base_STR, System.UInt32 base_INT, System.UInt32 base_ARMS)
	{
	}
	virtual public void OnUpdateRare(System.Byte rare)
	{
	}

	/// <summary>
	/// The three base stats form one group: when attributeMask is set, STR, INT and ARMS follow as
	/// three uints and OnUpdateAttribute fires once with all three. Groups that are not flagged
	/// keep their old values. For example, a packet flagging only LVMask and expMask holds a ushort
	/// level followed by a uint exp.
	/// </summary>
	override public void UpdateAttribute(Dradenia.Network.PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
		{
			packetBuff.Read(ref attribute.partner_id);
			OnUpdateInfo(attribute.partner_id);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.LVMask))
		{
			packetBuff.Read(ref attribute.LV);
			OnUpdateLV(attribute.LV);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.expMask))
		{
			packetBuff.Read(ref attribute.exp);
			OnUpdateExp(attribute.exp);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.nextExpMask))
		{
			packetBuff.Read(ref attribute.nextExp);
			OnUpdateNextExp(attribute.nextExp);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.attributeMask))
		{
			packetBuff.Read(ref attribute.base_STR);
			packetBuff.Read(ref attribute.base_INT);
			packetBuff.Read(ref attribute.base_ARMS);
			OnUpdateAttribute(attribute.base_STR, attribute.base_INT, attribute.base_ARMS);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.rareMask))
		{
			packetBuff.Read(ref attribute.rare);
			OnUpdateRare(attribute.rare);
		}
	}
}
