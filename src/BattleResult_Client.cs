/*
 * Keeps the client's copy of a battle result: the win flag, losses for both sides, remaining turns
 * and rank. It refreshes that copy from state-update packets. Process reads the update mask, then
 * UpdateAttribute reads each flagged group into the private struct. Each group's hook is then
 * called with the new values; the hooks do nothing unless a subclass overrides them.
 */
using Dradenia.Network;
using System;
using Callback = System.Action;

public abstract class BattleResult_Client : NetObject
{
	/// <summary>
	/// Backing store for every property; a setter writes here directly and fires no OnUpdate hook.
	/// </summary>
	private _fields attribute;

	/// <summary>
	/// Values are 1 to 4 (loseMask 2, turnMask 3, rankMask 4), and each is passed to IsUpdated to
	/// test its group.
	/// </summary>
	private enum UpdateMask : ushort
	{
		winMask = 1, 
		loseMask, 
		turnMask, 
		rankMask
	}

	private struct _fields
	{
		public bool win;
		public uint ownLose;
		public uint enemyLose;
		public ushort remainTurn;
		public ushort rank;
	}

	public bool win
	{
		get
		{
			return this.attribute.win;
		}
		set
		{
			this.attribute.win = value;
		}
	}

	public uint ownLose
	{
		get
		{
			return this.attribute.ownLose;
		}
		set
		{
			this.attribute.ownLose = value;
		}
	}

	public uint enemyLose
	{
		get
		{
			return this.attribute.enemyLose;
		}
		set
		{
			this.attribute.enemyLose = value;
		}
	}

	public ushort remainTurn
	{
		get
		{
			return this.attribute.remainTurn;
		}
		set
		{
			this.attribute.remainTurn = value;
		}
	}

	public ushort rank
	{
		get
		{
			return this.attribute.rank;
		}
		set
		{
			this.attribute.rank = value;
		}
	}

	public BattleResult_Client()
	{
		base.classId = (ushort)RPC_BattleResult_Enum.BattleResult_CLASSID;
	}

	public static int _AddRpcEnum()
	{
		// Puts two fixed entries into the shared gSecretMap and always returns 0.
		Main.gGlobal.gSecretMap[(ushort)30612] = 300054443u;
		Main.gGlobal.gSecretMap[(ushort)30780] = 1569597598u;
		return 0;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		if ((RPC_BattleResult_Enum)rpcID == RPC_BattleResult_Enum.RPC_BattleResult_UP_STATE)
		{
			// The mask is read before UpdateAttribute because that method picks the groups to read
			// from m_updateMask.
			base.ReadMask(packetBuff);
			this.UpdateAttribute(packetBuff);
		}
	}

	public virtual void OnUpdateWin(bool win)
	{
	}

	public virtual void OnUpdateLose(uint ownLose, uint enemyLose)
	{
	}

	public virtual void OnUpdateTurn(ushort remainTurn)
	{
	}

	public virtual void OnUpdateRank(ushort rank)
	{
	}

	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.winMask))
		{
			packetBuff.Read(ref this.attribute.win);
			this.OnUpdateWin(this.attribute.win);
		}
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.loseMask))
		{
			// The lose group holds two values, own then enemy, and its hook runs once after both
			// are stored.
			packetBuff.Read(ref this.attribute.ownLose);
			packetBuff.Read(ref this.attribute.enemyLose);
			this.OnUpdateLose(this.attribute.ownLose, this.attribute.enemyLose);
		}
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.turnMask))
		{
			packetBuff.Read(ref this.attribute.remainTurn);
			this.OnUpdateTurn(this.attribute.remainTurn);
		}
		if (base.m_updateMask.IsUpdated((ushort)UpdateMask.rankMask))
		{
			packetBuff.Read(ref this.attribute.rank);
			this.OnUpdateRank(this.attribute.rank);
		}
	}
}
