/*
 * Keeps the client's copy of one battle unit: base_ARMS, partner_id, pos and status. Process
 * handles only the state-update RPC, reading the mask and then the single UnitInfo group. That
 * group's values are passed to OnUpdateUnitInfo, which does nothing unless overridden.
 */
using Dradenia.Network;
using System;
using Callback = System.Action;

public abstract class BattleUnit_Client : NetObject
{
	private _fields attribute;

	/// <summary>
	/// There is one group, so all four fields are updated together or not at all.
	/// </summary>
	private enum UpdateMask : ushort
	{
		UnitInfoMask = 1
	}

	private struct _fields
	{
		public uint base_ARMS;
		public uint partner_id;
		public byte pos;
		public byte status;
	}

	public uint base_ARMS
	{
		get
		{
			return this.attribute.base_ARMS;
		}
		set
		{
			this.attribute.base_ARMS = value;
		}
	}

	public uint partner_id
	{
		get
		{
			return this.attribute.partner_id;
		}
		set
		{
			this.attribute.partner_id = value;
		}
	}

	public byte pos
	{
		get
		{
			return this.attribute.pos;
		}
		set
		{
			this.attribute.pos = value;
		}
	}

	public byte status
	{
		get
		{
			return this.attribute.status;
		}
		set
		{
			this.attribute.status = value;
		}
	}

	public BattleUnit_Client()
	{
		base.classId = (ushort)RPC_BattleUnit_Enum.BattleUnit_CLASSID;
	}

	public static int _AddRpcEnum()
	{
		// Puts two fixed entries into the shared gSecretMap and always returns 0.
		Main.gGlobal.gSecretMap[(ushort)30278] = 2050103493u;
		Main.gGlobal.gSecretMap[(ushort)30379] = 823734286u;
		return 0;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_BattleUnit_Enum)rpcID == RPC_BattleUnit_Enum.RPC_BattleUnit_UP_STATE)
		{
			base.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}

	public virtual void OnUpdateUnitInfo(uint base_ARMS, uint partner_id, byte pos, byte status)
	{
	}

	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.UnitInfoMask))
		{
			// Reads two uints and then two bytes, in the order the packet carries them. The hook
			// is called once, after all four fields are stored.
			packetBuff.Read(ref this.attribute.base_ARMS);
			packetBuff.Read(ref this.attribute.partner_id);
			packetBuff.Read(ref this.attribute.pos);
			packetBuff.Read(ref this.attribute.status);
			this.OnUpdateUnitInfo(this.attribute.base_ARMS, this.attribute.partner_id, this.attribute.pos, this.attribute.status);
		}
	}
}
