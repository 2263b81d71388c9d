/*
 * Keeps the client's copy of one battle turn in three groups: turn info, a duel outcome, and buff
 * changes for attacker and defenser. Process handles only the state-update RPC. It reads the
 * update mask, then UpdateAttribute reads each flagged group into the private struct. Each group's
 * values go to its overridable hook, which does nothing here. A group not flagged in a packet
 * keeps its earlier values, so the getters can mix data from different packets.
 */
using Dradenia.Network;
using System;
using Callback = System.Action;

public abstract class BattleTurn_Client : NetObject
{
	/// <summary>
	/// Backing store for all fifteen properties; the setters change only this struct and call no
	/// hook.
	/// </summary>
	private _fields attribute;

	/// <summary>
	/// Values are 1 to 3 (duelMask 2, buffMask 3); UpdateAttribute checks them in this order.
	/// </summary>
	private enum UpdateMask : ushort
	{
		turnInfoMask = 1, 
		duelMask, 
		buffMask
	}

	private struct _fields
	{
		public int step;
		public int turn;
		public int attacker;
		public int attackerSkill;
		public int attackerSPChange;
		public int defenser;
		public int armsChange;
		public int defenserSPChange;
		public uint duelIDLeft;
		public uint duelIDRight;
		public bool leftWin;
		public uint attackerBuffAdd;
		public uint attackerBuffRemove;
		public uint defenserBuffAdd;
		public uint defenserBuffRemove;
	}

	public int step
	{
		get
		{
			return this.attribute.step;
		}
		set
		{
			this.attribute.step = value;
		}
	}

	public int turn
	{
		get
		{
			return this.attribute.turn;
		}
		set
		{
			this.attribute.turn = value;
		}
	}

	public int attacker
	{
		get
		{
			return this.attribute.attacker;
		}
		set
		{
			this.attribute.attacker = value;
		}
	}

	public int attackerSkill
	{
		get
		{
			return this.attribute.attackerSkill;
		}
		set
		{
			this.attribute.attackerSkill = value;
		}
	}

	public int attackerSPChange
	{
		get
		{
			return this.attribute.attackerSPChange;
		}
		set
		{
			this.attribute.attackerSPChange = value;
		}
	}

	public int defenser
	{
		get
		{
			return this.attribute.defenser;
		}
		set
		{
			this.attribute.defenser = value;
		}
	}

	public int armsChange
	{
		get
		{
			return this.attribute.armsChange;
		}
		set
		{
			this.attribute.armsChange = value;
		}
	}

	public int defenserSPChange
	{
		get
		{
			return this.attribute.defenserSPChange;
		}
		set
		{
			this.attribute.defenserSPChange = value;
		}
	}

	public uint duelIDLeft
	{
		get
		{
			return this.attribute.duelIDLeft;
		}
		set
		{
			this.attribute.duelIDLeft = value;
		}
	}

	public uint duelIDRight
	{
		get
		{
			return this.attribute.duelIDRight;
		}
		set
		{
			this.attribute.duelIDRight = value;
		}
	}

	public bool leftWin
	{
		get
		{
			return this.attribute.leftWin;
		}
		set
		{
			this.attribute.leftWin = value;
		}
	}

	public uint attackerBuffAdd
	{
		get
		{
			return this.attribute.attackerBuffAdd;
		}
		set
		{
			this.attribute.attackerBuffAdd = value;
		}
	}

	public uint attackerBuffRemove
	{
		get
		{
			return this.attribute.attackerBuffRemove;
		}
		set
		{
			this.attribute.attackerBuffRemove = value;
		}
	}

	public uint defenserBuffAdd
	{
		get
		{
			return this.attribute.defenserBuffAdd;
		}
		set
		{
			this.attribute.defenserBuffAdd = value;
		}
	}

	public uint defenserBuffRemove
	{
		get
		{
			return this.attribute.defenserBuffRemove;
		}
		set
		{
			this.attribute.defenserBuffRemove = value;
		}
	}

	public BattleTurn_Client()
	{
		base.classId = (ushort)RPC_BattleTurn_Enum.BattleTurn_CLASSID;
	}

	public static int _AddRpcEnum()
	{
		// Puts two fixed entries into the shared gSecretMap and always returns 0.
		Main.gGlobal.gSecretMap[(ushort)30412] = 1062018954u;
		Main.gGlobal.gSecretMap[(ushort)30550] = 1395076853u;
		return 0;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_BattleTurn_Enum)rpcID == RPC_BattleTurn_Enum.RPC_BattleTurn_UP_STATE)
		{
			// ReadMask must come first because UpdateAttribute's IsUpdated checks depend on the
			// mask it reads.
			base.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}

	public virtual void OnUpdateTurnInfo(int step, int turn, int attacker, int attackerSkill, int attackerSPChange, int defenser, int armsChange, int defenserSPChange)
	{
	}

	public virtual void OnUpdateDuel(uint duelIDLeft, uint duelIDRight, bool leftWin)
	{
	}

	public virtual void OnUpdateBuff(uint attackerBuffAdd, uint attackerBuffRemove, uint defenserBuffAdd, uint defenserBuffRemove)
	{
	}

	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		// Each Read takes no offset, so the groups and their fields must be read in the order they
		// arrive in the packet. Reordering the calls would put bytes into the wrong fields.
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.turnInfoMask))
		{
			// The turn info group is eight ints read in a fixed order: step, turn, attacker,
			// attackerSkill, attackerSPChange, defenser, armsChange, defenserSPChange.
			packetBuff.Read(ref this.attribute.step);
			packetBuff.Read(ref this.attribute.turn);
			packetBuff.Read(ref this.attribute.attacker);
			packetBuff.Read(ref this.attribute.attackerSkill);
			packetBuff.Read(ref this.attribute.attackerSPChange);
			packetBuff.Read(ref this.attribute.defenser);
			packetBuff.Read(ref this.attribute.armsChange);
			packetBuff.Read(ref this.attribute.defenserSPChange);
			// The hook runs only after all eight fields are stored, so getters called inside an
			// override already return the new values.
			this.OnUpdateTurnInfo(this.attribute.step, this.attribute.turn, this.attribute.attacker, this.attribute.attackerSkill, this.attribute.attackerSPChange, this.attribute.defenser, this.attribute.armsChange, this.attribute.defenserSPChange);
		}
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.duelMask))
		{
			// The duel group is two uint ids, left then right, followed by the leftWin flag.
			packetBuff.Read(ref this.attribute.duelIDLeft);
			packetBuff.Read(ref this.attribute.duelIDRight);
			packetBuff.Read(ref this.attribute.leftWin);
			this.OnUpdateDuel(this.attribute.duelIDLeft, this.attribute.duelIDRight, this.attribute.leftWin);
		}
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.buffMask))
		{
			// The buff group is four uints: the attacker's add and remove, then the defenser's add
			// and remove.
			packetBuff.Read(ref this.attribute.attackerBuffAdd);
			packetBuff.Read(ref this.attribute.attackerBuffRemove);
			packetBuff.Read(ref this.attribute.defenserBuffAdd);
			packetBuff.Read(ref this.attribute.defenserBuffRemove);
			// If a packet flags only this group, the turn info and duel fields keep their values
			// from an earlier packet.
			this.OnUpdateBuff(this.attribute.attackerBuffAdd, this.attribute.attackerBuffRemove, this.attribute.defenserBuffAdd, this.attribute.defenserBuffRemove);
		}
	}
}
