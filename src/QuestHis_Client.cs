/*
 * Keeps a client copy of one quest-history record. When the server sends an update-state RPC,
 * Process reads the mask of changed fields, and UpdateAttribute copies only the flagged groups
 * from the packet into the private struct. It then fires one OnUpdate hook per group. Subclasses
 * override the hooks to react, and the properties expose the cached values.
 */
using UnityEngine;
using Dradenia.Network;

public abstract class QuestHis_Client : NetObject
{
	public QuestHis_Client() : base()
	{
		// The base constructor runs first, then this sets classId from this class's RPC enum.
		classId = (ushort)RPC_QuestHis_Enum.QuestHis_CLASSID;
		
	}
	
	
	//field declaration
	private _fields attribute;
	
	private enum UpdateMask : ushort
	{
		idMask = 1,
		stateMask = 2,
		lastFinishTimeMask = 3,
	}
	
	
	/// <summary>
	/// This is value-type storage. Because attribute is a field and not a property, the setters and
	/// the ref reads change it in place rather than a copy.
	/// </summary>
	struct _fields
	{
		public uint char_id; 
		public uint quest_id;
		public byte state;
		public uint lastFinishTime;
	}
	
	public uint char_id
	{
		get{return attribute.char_id;}
		set{attribute.char_id = value;}
	}
	public uint quest_id
	{
		get{return attribute.quest_id;}
		set{attribute.quest_id = value;}
	}
	public byte state
	{
		get{return attribute.state;}
		set{attribute.state = value;}
	}
	public uint lastFinishTime
	{
		get{return attribute.lastFinishTime;}
		set{attribute.lastFinishTime = value;}
	}

	public static int _AddRpcEnum()
	{

	// Stores a fixed number in the global gSecretMap for each RPC id of this class, including the
	// LAST id. The method uses no instance state and returns 0.
	Main.gGlobal.gSecretMap[(ushort)RPC_QuestHis_Enum.RPC_QuestHis_UP_STATE] = 216150730;

	Main.gGlobal.gSecretMap[(ushort)RPC_QuestHis_Enum.RPC_QuestHis_LAST] = 521470731;
    	
    	return 0;
	}
	
	
	
	public override void Process(ushort rpcID, PacketBuff packetBuff )
	{
		RPC_QuestHis_Enum rpcEnum = (RPC_QuestHis_Enum)rpcID;
		
		// Ids without a case here are ignored, and nothing is read from the buffer for them.
		switch(rpcEnum)
		{
			
			case RPC_QuestHis_Enum.RPC_QuestHis_UP_STATE:
			{
				// UpdateAttribute picks groups from m_updateMask and reads them from the same
				// buffer, so the mask has to be taken first.
				this.ReadMask(packetBuff);
				this.UpdateAttribute(packetBuff);
			}
			break;
		}	
	}
	
	/// <summary>
	/// 快捷更新函数
	/// </summary>
	
	public virtual void OnUpdateId(uint char_id, uint quest_id) { }
	public virtual void OnUpdateState(byte state) { }
	public virtual void OnUpdateLastFinishTime(uint lastFinishTime) { }

	/// <summary>
	/// Reads groups in a fixed order from one sequential buffer. Example: if only stateMask is
	/// flagged, one byte goes into state and OnUpdateState fires, while char_id, quest_id and
	/// lastFinishTime keep their old values.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff )
	{
		if(m_updateMask.IsUpdated((byte)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.char_id);
			packetBuff.Read(ref attribute.quest_id);
			this.OnUpdateId(attribute.char_id, attribute.quest_id);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.stateMask))
		{
			packetBuff.Read(ref attribute.state);
			this.OnUpdateState(attribute.state);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.lastFinishTimeMask))
		{
			packetBuff.Read(ref attribute.lastFinishTime);
			this.OnUpdateLastFinishTime(attribute.lastFinishTime);
		}		
	}
}
