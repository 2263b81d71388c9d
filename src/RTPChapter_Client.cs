/*
 * Keeps a client copy of one chapter record per character. An update-state RPC makes Process read
 * the changed-field mask and then call UpdateAttribute. That method copies each flagged group from
 * the packet into the private struct, in a fixed order, and then calls that group's OnUpdate hook.
 * The id group sets char_id and chapter_id together. Subclasses react by overriding the hooks.
 */
using UnityEngine;
using Dradenia.Network;

public abstract class RTPChapter_Client : NetObject
{
	public RTPChapter_Client() : base()
	{
		classId = (ushort)RPC_RTPChapter_Enum.RTPChapter_CLASSID;
		
	}
	
	
	//field declaration
	private _fields attribute;
	
	private enum UpdateMask : ushort
	{
		idMask = 1,
		hasFinishedMask = 2,
		firstActivateTimeMask = 3,
	}
	
	
	struct _fields
	{
		public uint char_id; 
		public uint chapter_id;
		/// <summary>
		/// Kept as the raw byte from the packet; no conversion to bool is done here.
		/// </summary>
		public byte hasFinished;
		public uint firstActivateTime;
	}
	
	public uint char_id
	{
		get{return attribute.char_id;}
		set{attribute.char_id = value;}
	}
	public uint chapter_id
	{
		get{return attribute.chapter_id;}
		set{attribute.chapter_id = value;}
	}
	public byte hasFinished
	{
		get{return attribute.hasFinished;}
		set{attribute.hasFinished = value;}
	}
	public uint firstActivateTime
	{
		get{return attribute.firstActivateTime;}
		set{attribute.firstActivateTime = value;}
	}

	public static int _AddRpcEnum()
	{

	// Writes a fixed number into the global gSecretMap for the update-state and LAST ids of this
	// class.
	Main.gGlobal.gSecretMap[(ushort)RPC_RTPChapter_Enum.RPC_RTPChapter_UP_STATE] = 1601637099;

	Main.gGlobal.gSecretMap[(ushort)RPC_RTPChapter_Enum.RPC_RTPChapter_LAST] = 695958709;
    	
    	return 0;
	}
	
	
	
	/// <summary>
	/// A switch with no default, so unknown ids are ignored without reading the buffer.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff )
	{
		RPC_RTPChapter_Enum rpcEnum = (RPC_RTPChapter_Enum)rpcID;
		
		switch(rpcEnum)
		{
			
			case RPC_RTPChapter_Enum.RPC_RTPChapter_UP_STATE:
			{
				// The mask has to come off the buffer first, because the field reads that follow
				// depend on it.
				this.ReadMask(packetBuff);
				this.UpdateAttribute(packetBuff);
			}
			break;
		}	
	}
	
	/// <summary>
	/// 快捷更新函数
	/// </summary>
	
	public virtual void OnUpdateId(uint char_id, uint chapter_id) { }
	public virtual void OnUpdateHasFinished(byte hasFinished) { }
	public virtual void OnUpdateFirstActivateTime(uint firstActivateTime) { }

	/// <summary>
	/// Reads flagged groups in sequence from the buffer. Example: with idMask and hasFinishedMask
	/// set, the method reads two uints into char_id and chapter_id and calls OnUpdateId, then reads
	/// one byte into hasFinished and calls OnUpdateHasFinished, and leaves firstActivateTime
	/// unchanged.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff )
	{
		if(m_updateMask.IsUpdated((byte)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.char_id);
			packetBuff.Read(ref attribute.chapter_id);
			this.OnUpdateId(attribute.char_id, attribute.chapter_id);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.hasFinishedMask))
		{
			packetBuff.Read(ref attribute.hasFinished);
			this.OnUpdateHasFinished(attribute.hasFinished);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.firstActivateTimeMask))
		{
			packetBuff.Read(ref attribute.firstActivateTime);
			this.OnUpdateFirstActivateTime(attribute.firstActivateTime);
		}		
	}
}
