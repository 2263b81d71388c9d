/*
 * Mirrors a stack item: its UID, item id, owner id and stack count, each in its own update group.
 * Process handles only UP_STATE. It reads the update mask, then reads each flagged field in mask
 * order into the attribute struct. After each field it calls the matching empty OnUpdate hook so
 * that a subclass can react.
 */
using UnityEngine;

using Dradenia.Network;

/*
*这份代码是编译器自动生成的，不要修改!
*/
public abstract class StackItem_Client : NetObject
{

	private struct _fields
	{
		public System.UInt32 UID;
		public System.UInt32 stackItem_id;
		public System.UInt32 Owner_ID;
		public System.UInt32 stack;
	}

	private enum UpdateMask : ushort
	{
		idMask = 1,
		infoMask = 2,
		ownerMask = 3,
		stackMask = 4,
	}
	private StackItem_Client._fields attribute;

	public StackItem_Client()
	{
		classId = (ushort)RPC_StackItem_Enum.StackItem_CLASSID;
	}

	public System.UInt32 UID
	{
		get { return attribute.UID;} 
		set { attribute.UID = value;} 
	}

	public System.UInt32 stackItem_id
	{
		get { return attribute.stackItem_id;} 
		set { attribute.stackItem_id = value;} 
	}

	public System.UInt32 Owner_ID
	{
		get { return attribute.Owner_ID;} 
		set { attribute.Owner_ID = value;} 
	}

	public System.UInt32 stack
	{
		get { return attribute.stack;} 
		set { attribute.stack = value;} 
	}
	/// <summary>
	/// Stores values for UP_STATE and Delete in gSecretMap, replacing earlier entries, and returns
	/// 0.
	/// </summary>
	static public int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)RPC_StackItem_Enum.RPC_StackItem_UP_STATE] = (uint)1982602971;
		Main.gGlobal.gSecretMap[(ushort)RPC_StackItem_Enum.RPC_StackItem_Delete] = (uint)608731104;
		return 0;
	}

	public override void Process(ushort rpcID, Dradenia.Network.PacketBuff packetBuff)
	{
		switch ((RPC_StackItem_Enum)rpcID)
		{
			case RPC_StackItem_Enum.RPC_StackItem_UP_STATE:
				{
					ReadMask(packetBuff);
					UpdateAttribute(packetBuff);
					break;
				}
		}		
	}

	virtual public void OnUpdateId(System.UInt32 UID)
	{
	}
	virtual public void OnUpdateInfo(System.UInt32 stackItem_id)
	{
	}
	virtual public void OnUpdateOwner(System.UInt32 Owner_ID)
	{
	}
	virtual public void OnUpdateStack(System.UInt32 stack)
	{
	}

	/// <summary>
	/// Unflagged fields keep their previous values. For example, a mask with only ownerMask and
	/// stackMask set means the buffer holds Owner_ID followed by stack, and only OnUpdateOwner and
	/// OnUpdateStack fire.
	/// </summary>
	override public void UpdateAttribute(Dradenia.Network.PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.UID);
			OnUpdateId(attribute.UID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
		{
			packetBuff.Read(ref attribute.stackItem_id);
			OnUpdateInfo(attribute.stackItem_id);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.ownerMask))
		{
			packetBuff.Read(ref attribute.Owner_ID);
			OnUpdateOwner(attribute.Owner_ID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.stackMask))
		{
			packetBuff.Read(ref attribute.stack);
			OnUpdateStack(attribute.stack);
		}
	}
}
