/*
 * Mirrors a team formation object held by the server: an owner, a team number, a formation id and
 * five slots, each with a partner, weapon, armor and special UID. An UP_STATE RPC carries an
 * update mask followed by only the changed groups of fields. Process reads the mask through the
 * NetObject base, then UpdateAttribute copies each flagged group into the private attribute struct
 * in mask order and calls the matching OnUpdate hook. The hooks are empty here, so a subclass
 * overrides them to react. The property setters change only the local copy and send nothing.
 */
using UnityEngine;

using Dradenia.Network;

/*
*这份代码是编译器自动生成的，不要修改!
*/
public abstract class RTPTeamFormation_Client : NetObject
{

	/// <summary>
	/// Backing store for every property. Fields are grouped the way they arrive; for example,
	/// partnerUID1, weaponUID1, armorUID1 and specialUID1 all come in together under teamSlot1Mask.
	/// </summary>
	private struct _fields
	{
		public System.UInt32 ownerID;
		public System.Byte teamNo;
		public System.UInt32 formationID;
		public System.UInt32 partnerUID1;
		public System.UInt32 weaponUID1;
		public System.UInt32 armorUID1;
		public System.UInt32 specialUID1;
		public System.UInt32 partnerUID2;
		public System.UInt32 weaponUID2;
		public System.UInt32 armorUID2;
		public System.UInt32 specialUID2;
		public System.UInt32 partnerUID3;
		public System.UInt32 weaponUID3;
		public System.UInt32 armorUID3;
		public System.UInt32 specialUID3;
		public System.UInt32 partnerUID4;
		public System.UInt32 weaponUID4;
		public System.UInt32 armorUID4;
		public System.UInt32 specialUID4;
		public System.UInt32 partnerUID5;
		public System.UInt32 weaponUID5;
		public System.UInt32 armorUID5;
		public System.UInt32 specialUID5;
	}

	/// <summary>
	/// Each value is the group index passed to m_updateMask.IsUpdated, one per group of fields that
	/// UpdateAttribute reads together, numbered 1 to 7.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1,
		formationIDMask = 2,
		teamSlot1Mask = 3,
		teamSlot2Mask = 4,
		teamSlot3Mask = 5,
		teamSlot4Mask = 6,
		teamSlot5Mask = 7,
	}
	/// <summary>
	/// A struct field, so Read can write straight into its members by ref.
	/// </summary>
	private RTPTeamFormation_Client._fields attribute;

	public RTPTeamFormation_Client()
	{
		// Tags every instance with the formation class id from RPC_RTPTeamFormation_Enum.
		classId = (ushort)RPC_RTPTeamFormation_Enum.RTPTeamFormation_CLASSID;
	}

	/// <summary>
	/// The setters write only the local struct, and the next UP_STATE that flags the same group
	/// overwrites them.
	/// </summary>
	public System.UInt32 ownerID
	{
		get { return attribute.ownerID;} 
		set { attribute.ownerID = value;} 
	}

	public System.Byte teamNo
	{
		get { return attribute.teamNo;} 
		set { attribute.teamNo = value;} 
	}

	// 当前阵型ID
	public System.UInt32 formationID
	{
		get { return attribute.formationID;} 
		set { attribute.formationID = value;} 
	}

	// 阵型武将1
	public System.UInt32 partnerUID1
	{
		get { return attribute.partnerUID1;} 
		set { attribute.partnerUID1 = value;} 
	}

	public System.UInt32 weaponUID1
	{
		get { return attribute.weaponUID1;} 
		set { attribute.weaponUID1 = value;} 
	}

	public System.UInt32 armorUID1
	{
		get { return attribute.armorUID1;} 
		set { attribute.armorUID1 = value;} 
	}

	public System.UInt32 specialUID1
	{
		get { return attribute.specialUID1;} 
		set { attribute.specialUID1 = value;} 
	}

	// 阵型武将2
	public System.UInt32 partnerUID2
	{
		get { return attribute.partnerUID2;} 
		set { attribute.partnerUID2 = value;} 
	}

	public System.UInt32 weaponUID2
	{
		get { return attribute.weaponUID2;} 
		set { attribute.weaponUID2 = value;} 
	}

	public System.UInt32 armorUID2
	{
		get { return attribute.armorUID2;} 
		set { attribute.armorUID2 = value;} 
	}

	public System.UInt32 specialUID2
	{
		get { return attribute.specialUID2;} 
		set { attribute.specialUID2 = value;} 
	}

	// 阵型武将3
	public System.UInt32 partnerUID3
	{
		get { return attribute.partnerUID3;} 
		set { attribute.partnerUID3 = value;} 
	}

	public System.UInt32 weaponUID3
	{
		get { return attribute.weaponUID3;} 
		set { attribute.weaponUID3 = value;} 
	}

	public System.UInt32 armorUID3
	{
		get { return attribute.armorUID3;} 
		set { attribute.armorUID3 = value;} 
	}

	public System.UInt32 specialUID3
	{
		get { return attribute.specialUID3;} 
		set { attribute.specialUID3 = value;} 
	}

	// 阵型武将4
	public System.UInt32 partnerUID4
	{
		get { return attribute.partnerUID4;} 
		set { attribute.partnerUID4 = value;} 
	}

	public System.UInt32 weaponUID4
	{
		get { return attribute.weaponUID4;} 
		set { attribute.weaponUID4 = value;} 
	}

	public System.UInt32 armorUID4
	{
		get { return attribute.armorUID4;} 
		set { attribute.armorUID4 = value;} 
	}

	public System.UInt32 specialUID4
	{
		get { return attribute.specialUID4;} 
		set { attribute.specialUID4 = value;} 
	}

	// 阵型武将5
	public System.UInt32 partnerUID5
	{
		get { return attribute.partnerUID5;} 
		set { attribute.partnerUID5 = value;} 
	}

	public System.UInt32 weaponUID5
	{
		get { return attribute.weaponUID5;} 
		set { attribute.weaponUID5 = value;} 
	}

	public System.UInt32 armorUID5
	{
		get { return attribute.armorUID5;} 
		set { attribute.armorUID5 = value;} 
	}

	public System.UInt32 specialUID5
	{
		get { return attribute.specialUID5;} 
		set { attribute.specialUID5 = value;} 
	}
	/// <summary>
	/// Stores values for UP_STATE and ClientSelectTeam in the shared gSecretMap, replacing earlier
	/// entries, and always returns 0.
	/// </summary>
	static public int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)RPC_RTPTeamFormation_Enum.RPC_RTPTeamFormation_UP_STATE] = (uint)1253575911;
		Main.gGlobal.gSecretMap[(ushort)RPC_RTPTeamFormation_Enum.RPC_RTPTeamFormation_ClientSelectTeam] = (uint)301818964;
		return 0;
	}

	/// <summary>
	/// Only UP_STATE is handled. ReadMask must run first, because UpdateAttribute consults
	/// m_updateMask to learn which groups follow in the packet.
	/// </summary>
	public override void Process(ushort rpcID, Dradenia.Network.PacketBuff packetBuff)
	{
		switch ((RPC_RTPTeamFormation_Enum)rpcID)
		{
			case RPC_RTPTeamFormation_Enum.RPC_RTPTeamFormation_UP_STATE:
				{
					ReadMask(packetBuff);
					UpdateAttribute(packetBuff);
					break;
				}
		}		
	}

	/// <summary>
	/// Each empty hook runs after its group has been stored in attribute, so an override can use
	/// either the arguments or the properties.
	/// </summary>
	virtual public void OnUpdateId(System.UInt32 ownerID, System.Byte teamNo)
	{
	}
	virtual public void OnUpdateFormationID(System.UInt32 formationID)
	{
	}
	virtual public void OnUpdateTeamSlot1(System.UInt32 partnerUID1, System.UInt32 weaponUID1, System.UInt32 armorUID1, System.UInt32 specialUID1)
	{
	}
	virtual public void OnUpdateTeamSlot2(System.UInt32 partnerUID2, System.UInt32 weaponUID2, System.UInt32 armorUID2, System.UInt32 specialUID2)
	{
	}
	virtual public void OnUpdateTeamSlot3(System.UInt32 partnerUID3, System.UInt32 weaponUID3, System.UInt32 armorUID3, System.UInt32 specialUID3)
	{
	}
	virtual public void OnUpdateTeamSlot4(System.UInt32 partnerUID4, System.UInt32 weaponUID4, System.UInt32 armorUID4, System.UInt32 specialUID4)
	{
	}
	virtual public void OnUpdateTeamSlot5(System.UInt32 partnerUID5, System.UInt32 weaponUID5, System.UInt32 armorUID5, System.UInt32 specialUID5)
	{
	}

	/// <summary>
	/// Groups are read in mask order from id through slot 5, and any group not flagged is skipped
	/// entirely. The buffer must therefore hold exactly the flagged groups in that order. For
	/// example, with only formationIDMask and teamSlot3Mask set, the buffer holds formationID
	/// followed by the four slot 3 UIDs, and only OnUpdateFormationID and OnUpdateTeamSlot3 fire.
	/// </summary>
	override public void UpdateAttribute(Dradenia.Network.PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			// ownerID and teamNo travel as one group, a uint followed by a byte.
			packetBuff.Read(ref attribute.ownerID);
			packetBuff.Read(ref attribute.teamNo);
			OnUpdateId(attribute.ownerID, attribute.teamNo);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.formationIDMask))
		{
			packetBuff.Read(ref attribute.formationID);
			OnUpdateFormationID(attribute.formationID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.teamSlot1Mask))
		{
			// Each slot group reads partner, weapon, armor and special in that order before its
			// hook fires, and the same order repeats for slots 2 to 5.
			packetBuff.Read(ref attribute.partnerUID1);
			packetBuff.Read(ref attribute.weaponUID1);
			packetBuff.Read(ref attribute.armorUID1);
			packetBuff.Read(ref attribute.specialUID1);
			OnUpdateTeamSlot1(attribute.partnerUID1, attribute.weaponUID1, attribute.armorUID1, attribute.specialUID1);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.teamSlot2Mask))
		{
			packetBuff.Read(ref attribute.partnerUID2);
			packetBuff.Read(ref attribute.weaponUID2);
			packetBuff.Read(ref attribute.armorUID2);
			packetBuff.Read(ref attribute.specialUID2);
			OnUpdateTeamSlot2(attribute.partnerUID2, attribute.weaponUID2, attribute.armorUID2, attribute.specialUID2);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.teamSlot3Mask))
		{
			packetBuff.Read(ref attribute.partnerUID3);
			packetBuff.Read(ref attribute.weaponUID3);
			packetBuff.Read(ref attribute.armorUID3);
			packetBuff.Read(ref attribute.specialUID3);
			OnUpdateTeamSlot3(attribute.partnerUID3, attribute.weaponUID3, attribute.armorUID3, attribute.specialUID3);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.teamSlot4Mask))
		{
			packetBuff.Read(ref attribute.partnerUID4);
			packetBuff.Read(ref attribute.weaponUID4);
			packetBuff.Read(ref attribute.armorUID4);
			packetBuff.Read(ref attribute.specialUID4);
			OnUpdateTeamSlot4(attribute.partnerUID4, attribute.weaponUID4, attribute.armorUID4, attribute.specialUID4);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.teamSlot5Mask))
		{
			packetBuff.Read(ref attribute.partnerUID5);
			packetBuff.Read(ref attribute.weaponUID5);
			packetBuff.Read(ref attribute.armorUID5);
			packetBuff.Read(ref attribute.specialUID5);
			OnUpdateTeamSlot5(attribute.partnerUID5, attribute.weaponUID5, attribute.armorUID5, attribute.specialUID5);
		}
	}
}
