/*
 * Keeps a client copy of a per-character card-group reward counter. On an update-state RPC,
 * Process reads the changed-field mask, and UpdateAttribute copies each flagged group from the
 * packet into the private struct and then calls that group's OnUpdate hook. The id group carries
 * both char_id and cardGroup_id, while count and lastRewardCount each have their own flag. The
 * properties only touch the cached struct.
 */
using UnityEngine;
using Dradenia.Network;

public abstract class RTPCardListReward_Client : NetObject
{
	public RTPCardListReward_Client() : base()
	{
		classId = (ushort)RPC_RTPCardListReward_Enum.RTPCardListReward_CLASSID;
		
	}
	
	
	//field declaration
	private _fields attribute;
	
	private enum UpdateMask : ushort
	{
		idMask = 1,
		countMask = 2,
		lastRewardCountMask = 3,
	}
	
	
	struct _fields
	{
		public uint char_id; 
		public uint cardGroup_id;
		public ushort count;
		public ushort lastRewardCount;
	}
	
	public uint char_id
	{
		get{return attribute.char_id;}
		set{attribute.char_id = value;}
	}
	public uint cardGroup_id
	{
		get{return attribute.cardGroup_id;}
		set{attribute.cardGroup_id = value;}
	}
	public ushort count
	{
		get{return attribute.count;}
		set{attribute.count = value;}
	}
	public ushort lastRewardCount
	{
		get{return attribute.lastRewardCount;}
		set{attribute.lastRewardCount = value;}
	}

	public static int _AddRpcEnum()
	{

	// Stores a fixed number per RPC id of this class in the shared global map. It uses no instance
	// state, so it can run before any object exists, and it returns 0.
	Main.gGlobal.gSecretMap[(ushort)RPC_RTPCardListReward_Enum.RPC_RTPCardListReward_UP_STATE] = 854749440;

	Main.gGlobal.gSecretMap[(ushort)RPC_RTPCardListReward_Enum.RPC_RTPCardListReward_LAST] = 557654192;
    	
    	return 0;
	}
	
	
	
	public override void Process(ushort rpcID, PacketBuff packetBuff )
	{
		// Only the update-state id is handled. Any other id leaves the buffer unread.
		RPC_RTPCardListReward_Enum rpcEnum = (RPC_RTPCardListReward_Enum)rpcID;
		
		switch(rpcEnum)
		{
			
			case RPC_RTPCardListReward_Enum.RPC_RTPCardListReward_UP_STATE:
			{
				// The mask is read first, since UpdateAttribute tests m_updateMask before each
				// read from this buffer.
				this.ReadMask(packetBuff);
				this.UpdateAttribute(packetBuff);
			}
			break;
		}	
	}
	
	/// <summary>
	/// 快捷更新函数
	/// </summary>
	
	public virtual void OnUpdateId(uint char_id, uint cardGroup_id) { }
	public virtual void OnUpdateCount(ushort count) { }
	public virtual void OnUpdateLastRewardCount(ushort lastRewardCount) { }

	/// <summary>
	/// Groups are read in enum order from one buffer. Example: with countMask and
	/// lastRewardCountMask flagged but not idMask, two ushorts are read, the first into count and
	/// the second into lastRewardCount, while char_id and cardGroup_id keep their old values.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff )
	{
		if(m_updateMask.IsUpdated((byte)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.char_id);
			packetBuff.Read(ref attribute.cardGroup_id);
			this.OnUpdateId(attribute.char_id, attribute.cardGroup_id);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.countMask))
		{
			packetBuff.Read(ref attribute.count);
			this.OnUpdateCount(attribute.count);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.lastRewardCountMask))
		{
			packetBuff.Read(ref attribute.lastRewardCount);
			this.OnUpdateLastRewardCount(attribute.lastRewardCount);
		}		
	}
}
