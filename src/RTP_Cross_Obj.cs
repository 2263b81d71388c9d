/*
 * Client-side mirrors for five kinds of networked object: a mail, a partner, a pre-fight result, a
 * random-enemy battle record and a random enemy. Each class derives from NetObject, stamps its
 * classId in the constructor, and keeps its state in a private _fields struct exposed through
 * plain get/set properties. When Process receives that class's UP_STATE rpc, it calls ReadMask and
 * then UpdateAttribute on the same buffer. UpdateAttribute walks the mask indices in ascending
 * order and, for each one set, reads that group's fields into the struct before calling the
 * matching virtual OnUpdate hook. The hooks are empty here, so a subclass overrides them to react
 * to changes.
 */
using Dradenia.Network;

/// <summary>
/// Abstract base for a mail object; a concrete subclass supplies behaviour by overriding the
/// OnUpdate hooks.
/// </summary>
public abstract class RTPMail_Client:Dradenia.Network.NetObject
{
	/// <summary>
	/// The values run 1 to 6 by implicit increment (mailIdMask = 1 … senderNameMask = 6), and
	/// UpdateAttribute tests each of them in turn.
	/// </summary>
	private enum UpdateMask : ushort
	{
		mailIdMask = 1, 
		mailInfoMask, 
		senderIdMask, 
		receiverIdMask, 
		attachmentMask, 
		senderNameMask
	}

	/// <summary>
	/// Last known mail state; every field stays at its default (zero, false or null) until an
	/// update packet sets the group that carries it.
	/// </summary>
	private struct _fields
	{
		public uint mailId;

		public string title;

		public string content;

		public ushort mailType;

		public bool mailRead;

		public bool attachmentReceived;

		public uint send_datetime;

		public uint senderId;

		public uint receiverId;

		public string attachment;

		public string senderName;
	}

	/// <summary>
	/// Single store behind every property and every Read; properties and UpdateAttribute touch the
	/// same struct, so a value set locally is overwritten by the next update of its group.
	/// </summary>
	private _fields attribute;

	/// <summary>
	/// The setters of this and the other properties only write the local struct; as shown they set
	/// no mask bit and send nothing.
	/// </summary>
	public uint mailId
	{
		get
		{
			return attribute.mailId;
		}
		set
		{
			attribute.mailId = value;
		}
	}

	public string title
	{
		get
		{
			return attribute.title;
		}
		set
		{
			attribute.title = value;
		}
	}

	public string content
	{
		get
		{
			return attribute.content;
		}
		set
		{
			attribute.content = value;
		}
	}

	public ushort mailType
	{
		get
		{
			return attribute.mailType;
		}
		set
		{
			attribute.mailType = value;
		}
	}

	public bool mailRead
	{
		get
		{
			return attribute.mailRead;
		}
		set
		{
			attribute.mailRead = value;
		}
	}

	public bool attachmentReceived
	{
		get
		{
			return attribute.attachmentReceived;
		}
		set
		{
			attribute.attachmentReceived = value;
		}
	}

	public uint send_datetime
	{
		get
		{
			return attribute.send_datetime;
		}
		set
		{
			attribute.send_datetime = value;
		}
	}

	public uint senderId
	{
		get
		{
			return attribute.senderId;
		}
		set
		{
			attribute.senderId = value;
		}
	}

	public uint receiverId
	{
		get
		{
			return attribute.receiverId;
		}
		set
		{
			attribute.receiverId = value;
		}
	}

	public string attachment
	{
		get
		{
			return attribute.attachment;
		}
		set
		{
			attribute.attachment = value;
		}
	}

	public string senderName
	{
		get
		{
			return attribute.senderName;
		}
		set
		{
			attribute.senderName = value;
		}
	}

	/// <summary>
	/// Writes two fixed entries into the shared Main.gGlobal.gSecretMap, replacing any existing
	/// values at those keys, and always returns 0; the other classes' _AddRpcEnum methods follow
	/// the same pattern with their own keys.
	/// </summary>
	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)20354] = 36452156u;
		Main.gGlobal.gSecretMap[(ushort)20324] = 1093812936u;
		return 0;
	}

	/// <summary>
	/// classId is set from the class enum so the base NetObject can tell this object type apart
	/// from the others in this file.
	/// </summary>
	public RTPMail_Client()
	{
		classId = (ushort)RPC_RTPMail_Enum.RTPMail_CLASSID;
	}

	/// <summary>
	/// Only the UP_STATE rpc is handled; any other rpcID falls through the switch with no default,
	/// so it is ignored and nothing is read from packetBuff.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		switch ((RPC_RTPMail_Enum)rpcID)
		{
		case RPC_RTPMail_Enum.RPC_RTPMail_UP_STATE:
			// The order matters: UpdateAttribute tests m_updateMask, so ReadMask is called first
			// on the same buffer, and the field data is read after whatever ReadMask consumed.
			ReadMask(packetBuff);
			UpdateAttribute(packetBuff);
			break;
		}
	}

	/// <summary>
	/// Empty hook, called after the new value is already stored, so the mailId property returns the
	/// same value inside an override.
	/// </summary>
	public virtual void OnUpdateMailId(uint mailId)
	{
	}

	public virtual void OnUpdateMailInfo(string title, string content, ushort mailType, bool mailRead, bool attachmentReceived, uint send_datetime)
	{
	}

	public virtual void OnUpdateSenderId(uint senderId)
	{
	}

	public virtual void OnUpdateReceiverId(uint receiverId)
	{
	}

	public virtual void OnUpdateAttachment(string attachment)
	{
	}

	public virtual void OnUpdateSenderName(string senderName)
	{
	}

	/// <summary>
	/// The order of the Read calls is the order the fields are taken from the buffer, so a group
	/// moved or a Read reordered would put bytes into the wrong fields. For example, with only
	/// indices 1 and 3 set, mailId is read, then senderId, and OnUpdateMailId runs before
	/// OnUpdateSenderId; all other fields keep their previous values.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.mailIdMask))
		{
			packetBuff.Read(ref attribute.mailId);
			OnUpdateMailId(attribute.mailId);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.mailInfoMask))
		{
			// One mask index covers six fields read back to back, so a partial mail-info update is
			// not possible; OnUpdateMailInfo receives all six values together.
			packetBuff.Read(ref attribute.title);
			packetBuff.Read(ref attribute.content);
			packetBuff.Read(ref attribute.mailType);
			packetBuff.Read(ref attribute.mailRead);
			packetBuff.Read(ref attribute.attachmentReceived);
			packetBuff.Read(ref attribute.send_datetime);
			OnUpdateMailInfo(attribute.title, attribute.content, attribute.mailType, attribute.mailRead, attribute.attachmentReceived, attribute.send_datetime);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.senderIdMask))
		{
			packetBuff.Read(ref attribute.senderId);
			OnUpdateSenderId(attribute.senderId);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.receiverIdMask))
		{
			packetBuff.Read(ref attribute.receiverId);
			OnUpdateReceiverId(attribute.receiverId);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.attachmentMask))
		{
			packetBuff.Read(ref attribute.attachment);
			OnUpdateAttachment(attribute.attachment);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.senderNameMask))
		{
			packetBuff.Read(ref attribute.senderName);
			OnUpdateSenderName(attribute.senderName);
		}
	}
}

/// <summary>
/// Abstract base for a partner object, decoded the same way as the mail class but with eight mask
/// indices.
/// </summary>
public abstract class RTPPartner_Client:Dradenia.Network.NetObject
{
	/// <summary>
	/// Eight bits, valued 1 to 8 (idMask = 1, safeLockMask = 8), the indices tested in
	/// UpdateAttribute.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1, 
		infoMask, 
		ownerMask, 
		LVMask, 
		expMask, 
		nextLVexpMask, 
		attributeMask, 
		safeLockMask
	}

	/// <summary>
	/// UID and partner_id are separate fields with separate mask indices, idMask and infoMask, so
	/// either can change without the other.
	/// </summary>
	private struct _fields
	{
		public uint UID;

		public uint partner_id;

		public uint Owner_ID;

		public ushort LV;

		public uint exp;

		public uint nextLVexp;

		public uint base_STR;

		public uint base_INT;

		public uint base_ARMS;

		public byte safeLock;
	}

	private _fields attribute;

	public uint UID
	{
		get
		{
			return attribute.UID;
		}
		set
		{
			attribute.UID = value;
		}
	}

	public uint partner_id
	{
		get
		{
			return attribute.partner_id;
		}
		set
		{
			attribute.partner_id = value;
		}
	}

	public uint Owner_ID
	{
		get
		{
			return attribute.Owner_ID;
		}
		set
		{
			attribute.Owner_ID = value;
		}
	}

	public ushort LV
	{
		get
		{
			return attribute.LV;
		}
		set
		{
			attribute.LV = value;
		}
	}

	public uint exp
	{
		get
		{
			return attribute.exp;
		}
		set
		{
			attribute.exp = value;
		}
	}

	public uint nextLVexp
	{
		get
		{
			return attribute.nextLVexp;
		}
		set
		{
			attribute.nextLVexp = value;
		}
	}

	public uint base_STR
	{
		get
		{
			return attribute.base_STR;
		}
		set
		{
			attribute.base_STR = value;
		}
	}

	public uint base_INT
	{
		get
		{
			return attribute.base_INT;
		}
		set
		{
			attribute.base_INT = value;
		}
	}

	public uint base_ARMS
	{
		get
		{
			return attribute.base_ARMS;
		}
		set
		{
			attribute.base_ARMS = value;
		}
	}

	public byte safeLock
	{
		get
		{
			return attribute.safeLock;
		}
		set
		{
			attribute.safeLock = value;
		}
	}

	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)20155] = 798449436u;
		Main.gGlobal.gSecretMap[(ushort)20194] = 919292191u;
		return 0;
	}

	public RTPPartner_Client()
	{
		classId = (ushort)RPC_RTPPartner_Enum.RTPPartner_CLASSID;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		switch ((RPC_RTPPartner_Enum)rpcID)
		{
		case RPC_RTPPartner_Enum.RPC_RTPPartner_UP_STATE:
			ReadMask(packetBuff);
			UpdateAttribute(packetBuff);
			break;
		}
	}

	/// <summary>
	/// Like the other hooks, the struct already holds the new value when this runs.
	/// </summary>
	public virtual void OnUpdateId(uint UID)
	{
	}

	/// <summary>
	/// Despite the hook's name, infoMask carries exactly one field, partner_id.
	/// </summary>
	public virtual void OnUpdateInfo(uint partner_id)
	{
	}

	public virtual void OnUpdateOwner(uint Owner_ID)
	{
	}

	public virtual void OnUpdateLV(ushort LV)
	{
	}

	public virtual void OnUpdateExp(uint exp)
	{
	}

	public virtual void OnUpdateNextLVexp(uint nextLVexp)
	{
	}

	public virtual void OnUpdateAttribute(uint base_STR, uint base_INT, uint base_ARMS)
	{
	}

	public virtual void OnUpdateSafeLock(byte safeLock)
	{
	}

	/// <summary>
	/// Example: with indices 4 and 8 set, LV (a ushort) is read and then safeLock (a byte).
	/// OnUpdateLV fires first and OnUpdateSafeLock second, and UID through nextLVexp and the base
	/// stats are left unchanged.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.UID);
			OnUpdateId(attribute.UID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.infoMask))
		{
			packetBuff.Read(ref attribute.partner_id);
			OnUpdateInfo(attribute.partner_id);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.ownerMask))
		{
			packetBuff.Read(ref attribute.Owner_ID);
			OnUpdateOwner(attribute.Owner_ID);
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
		if (m_updateMask.IsUpdated((ushort)UpdateMask.nextLVexpMask))
		{
			packetBuff.Read(ref attribute.nextLVexp);
			OnUpdateNextLVexp(attribute.nextLVexp);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.attributeMask))
		{
			// Index 7 reads the three base stats in the fixed order STR, INT, ARMS, and the hook
			// receives them in that same order.
			packetBuff.Read(ref attribute.base_STR);
			packetBuff.Read(ref attribute.base_INT);
			packetBuff.Read(ref attribute.base_ARMS);
			OnUpdateAttribute(attribute.base_STR, attribute.base_INT, attribute.base_ARMS);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.safeLockMask))
		{
			packetBuff.Read(ref attribute.safeLock);
			OnUpdateSafeLock(attribute.safeLock);
		}
	}
}

/// <summary>
/// Abstract base for a pre-fight result; most of its groups carry a pair of values, one for the win
/// outcome and one for the loss outcome.
/// </summary>
public abstract class RTPPreFightResult_Client:Dradenia.Network.NetObject
{
	/// <summary>
	/// The values run 1 to 5 by implicit increment (expMask = 1 … targetInfoMask = 5), so inserting
	/// a member in the middle would renumber every later one and change which group each index
	/// reads.
	/// </summary>
	private enum UpdateMask : ushort
	{
		expMask = 1, 
		moneyMask, 
		RenownMask, 
		itemsMask, 
		targetInfoMask
	}

	/// <summary>
	/// The win and lose values are stored side by side, and each pair is filled from a single mask
	/// index, so the two halves of a pair always change together.
	/// </summary>
	private struct _fields
	{
		public uint winExp;

		public uint loseExp;

		public uint winMoney;

		public uint loseMoney;

		public uint winRenown;

		public uint loseRenown;

		public bool chanceToGetEQ;

		public bool chanceToGetCard;

		public uint target_itemID;

		public string name;

		public uint renown;

		public uint headIconID;
	}

	private _fields attribute;

	public uint winExp
	{
		get
		{
			return attribute.winExp;
		}
		set
		{
			attribute.winExp = value;
		}
	}

	public uint loseExp
	{
		get
		{
			return attribute.loseExp;
		}
		set
		{
			attribute.loseExp = value;
		}
	}

	public uint winMoney
	{
		get
		{
			return attribute.winMoney;
		}
		set
		{
			attribute.winMoney = value;
		}
	}

	public uint loseMoney
	{
		get
		{
			return attribute.loseMoney;
		}
		set
		{
			attribute.loseMoney = value;
		}
	}

	public uint winRenown
	{
		get
		{
			return attribute.winRenown;
		}
		set
		{
			attribute.winRenown = value;
		}
	}

	public uint loseRenown
	{
		get
		{
			return attribute.loseRenown;
		}
		set
		{
			attribute.loseRenown = value;
		}
	}

	public bool chanceToGetEQ
	{
		get
		{
			return attribute.chanceToGetEQ;
		}
		set
		{
			attribute.chanceToGetEQ = value;
		}
	}

	public bool chanceToGetCard
	{
		get
		{
			return attribute.chanceToGetCard;
		}
		set
		{
			attribute.chanceToGetCard = value;
		}
	}

	public uint target_itemID
	{
		get
		{
			return attribute.target_itemID;
		}
		set
		{
			attribute.target_itemID = value;
		}
	}

	public string name
	{
		get
		{
			return attribute.name;
		}
		set
		{
			attribute.name = value;
		}
	}

	public uint renown
	{
		get
		{
			return attribute.renown;
		}
		set
		{
			attribute.renown = value;
		}
	}

	public uint headIconID
	{
		get
		{
			return attribute.headIconID;
		}
		set
		{
			attribute.headIconID = value;
		}
	}

	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)20895] = 1235748080u;
		Main.gGlobal.gSecretMap[(ushort)20814] = 470426587u;
		return 0;
	}

	public RTPPreFightResult_Client()
	{
		classId = (ushort)RPC_RTPPreFightResult_Enum.RTPPreFightResult_CLASSID;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		switch ((RPC_RTPPreFightResult_Enum)rpcID)
		{
		case RPC_RTPPreFightResult_Enum.RPC_RTPPreFightResult_UP_STATE:
			ReadMask(packetBuff);
			UpdateAttribute(packetBuff);
			break;
		}
	}

	/// <summary>
	/// Called only when index 1 is set, after both winExp and loseExp are read, so an override sees
	/// a consistent pair.
	/// </summary>
	public virtual void OnUpdateExp(uint winExp, uint loseExp)
	{
	}

	public virtual void OnUpdateMoney(uint winMoney, uint loseMoney)
	{
	}

	public virtual void OnUpdateRenown(uint winRenown, uint loseRenown)
	{
	}

	public virtual void OnUpdateItems(bool chanceToGetEQ, bool chanceToGetCard, uint target_itemID)
	{
	}

	public virtual void OnUpdateTargetInfo(string name, uint renown, uint headIconID)
	{
	}

	/// <summary>
	/// Example: with indices 2 and 5 set, winMoney and loseMoney are read first, then name, renown
	/// and headIconID, and OnUpdateMoney runs before OnUpdateTargetInfo.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.expMask))
		{
			packetBuff.Read(ref attribute.winExp);
			packetBuff.Read(ref attribute.loseExp);
			OnUpdateExp(attribute.winExp, attribute.loseExp);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.moneyMask))
		{
			packetBuff.Read(ref attribute.winMoney);
			packetBuff.Read(ref attribute.loseMoney);
			OnUpdateMoney(attribute.winMoney, attribute.loseMoney);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.RenownMask))
		{
			packetBuff.Read(ref attribute.winRenown);
			packetBuff.Read(ref attribute.loseRenown);
			OnUpdateRenown(attribute.winRenown, attribute.loseRenown);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.itemsMask))
		{
			// Two bools and then a uint, all read under index 4; an override of OnUpdateItems gets
			// the three together.
			packetBuff.Read(ref attribute.chanceToGetEQ);
			packetBuff.Read(ref attribute.chanceToGetCard);
			packetBuff.Read(ref attribute.target_itemID);
			OnUpdateItems(attribute.chanceToGetEQ, attribute.chanceToGetCard, attribute.target_itemID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.targetInfoMask))
		{
			// name stays null until the first update that sets index 5.
			packetBuff.Read(ref attribute.name);
			packetBuff.Read(ref attribute.renown);
			packetBuff.Read(ref attribute.headIconID);
			OnUpdateTargetInfo(attribute.name, attribute.renown, attribute.headIconID);
		}
	}
}

/// <summary>
/// Abstract base for a random-enemy battle record, with four mask indices from idMask = 1 to
/// battleRecordMask = 4.
/// </summary>
public abstract class RTPRandomEnemyRecord_Client:Dradenia.Network.NetObject
{
	private enum UpdateMask : ushort
	{
		idMask = 1, 
		ownerInfoMask, 
		recordTypeMask, 
		battleRecordMask
	}

	/// <summary>
	/// acctID and nickName are carried as one group, as are damageOutput and attackCount.
	/// </summary>
	private struct _fields
	{
		public uint randomEnemyUID;

		public uint acctID;

		public string nickName;

		public byte recordType;

		public uint damageOutput;

		public ushort attackCount;
	}

	private _fields attribute;

	public uint randomEnemyUID
	{
		get
		{
			return attribute.randomEnemyUID;
		}
		set
		{
			attribute.randomEnemyUID = value;
		}
	}

	public uint acctID
	{
		get
		{
			return attribute.acctID;
		}
		set
		{
			attribute.acctID = value;
		}
	}

	public string nickName
	{
		get
		{
			return attribute.nickName;
		}
		set
		{
			attribute.nickName = value;
		}
	}

	public byte recordType
	{
		get
		{
			return attribute.recordType;
		}
		set
		{
			attribute.recordType = value;
		}
	}

	public uint damageOutput
	{
		get
		{
			return attribute.damageOutput;
		}
		set
		{
			attribute.damageOutput = value;
		}
	}

	public ushort attackCount
	{
		get
		{
			return attribute.attackCount;
		}
		set
		{
			attribute.attackCount = value;
		}
	}

	public static int _AddRpcEnum()
	{
		Main.gGlobal.gSecretMap[(ushort)21138] = 1999137232u;
		Main.gGlobal.gSecretMap[(ushort)21173] = 1441756485u;
		return 0;
	}

	public RTPRandomEnemyRecord_Client()
	{
		classId = (ushort)RPC_RTPRandomEnemyRecord_Enum.RTPRandomEnemyRecord_CLASSID;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		switch ((RPC_RTPRandomEnemyRecord_Enum)rpcID)
		{
		case RPC_RTPRandomEnemyRecord_Enum.RPC_RTPRandomEnemyRecord_UP_STATE:
			ReadMask(packetBuff);
			UpdateAttribute(packetBuff);
			break;
		}
	}

	public virtual void OnUpdateId(uint randomEnemyUID)
	{
	}

	/// <summary>
	/// Receives acctID and nickName together because both are read under the single ownerInfoMask
	/// index.
	/// </summary>
	public virtual void OnUpdateOwnerInfo(uint acctID, string nickName)
	{
	}

	public virtual void OnUpdateRecordType(byte recordType)
	{
	}

	public virtual void OnUpdateBattleRecord(uint damageOutput, ushort attackCount)
	{
	}

	/// <summary>
	/// For an update with only index 4 set, damageOutput (uint) and then attackCount (ushort) are
	/// read and passed to OnUpdateBattleRecord; the identity, owner and record type keep their
	/// earlier values.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.randomEnemyUID);
			OnUpdateId(attribute.randomEnemyUID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.ownerInfoMask))
		{
			packetBuff.Read(ref attribute.acctID);
			packetBuff.Read(ref attribute.nickName);
			OnUpdateOwnerInfo(attribute.acctID, attribute.nickName);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.recordTypeMask))
		{
			packetBuff.Read(ref attribute.recordType);
			OnUpdateRecordType(attribute.recordType);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.battleRecordMask))
		{
			packetBuff.Read(ref attribute.damageOutput);
			packetBuff.Read(ref attribute.attackCount);
			OnUpdateBattleRecord(attribute.damageOutput, attribute.attackCount);
		}
	}
}

/// <summary>
/// Abstract base for a random enemy, with six mask indices from idMask = 1 to battleStateMask = 6;
/// its id and owner groups read the same types in the same order as the record class.
/// </summary>
public abstract class RTPRandomEnemy_Client:Dradenia.Network.NetObject
{
	private enum UpdateMask : ushort
	{
		idMask = 1, 
		ownerInfoMask, 
		mobInfoMask, 
		mobHPMask, 
		createTimeMask, 
		battleStateMask
	}

	/// <summary>
	/// Hit points and mob identity are kept as pairs (curHp with maxHp, enemyID with level), each
	/// pair filled from one mask index.
	/// </summary>
	private struct _fields
	{
		public uint UID;

		public uint acctID;

		public string nickName;

		public uint enemyID;

		public uint level;

		public uint curHp;

		public uint maxHp;

		public uint createTime;

		public byte battleState;
	}

	private _fields attribute;

	public uint UID
	{
		get
		{
			return attribute.UID;
		}
		set
		{
			attribute.UID = value;
		}
	}

	public uint acctID
	{
		get
		{
			return attribute.acctID;
		}
		set
		{
			attribute.acctID = value;
		}
	}

	public string nickName
	{
		get
		{
			return attribute.nickName;
		}
		set
		{
			attribute.nickName = value;
		}
	}

	public uint enemyID
	{
		get
		{
			return attribute.enemyID;
		}
		set
		{
			attribute.enemyID = value;
		}
	}

	public uint level
	{
		get
		{
			return attribute.level;
		}
		set
		{
			attribute.level = value;
		}
	}

	public uint curHp
	{
		get
		{
			return attribute.curHp;
		}
		set
		{
			attribute.curHp = value;
		}
	}

	public uint maxHp
	{
		get
		{
			return attribute.maxHp;
		}
		set
		{
			attribute.maxHp = value;
		}
	}

	public uint createTime
	{
		get
		{
			return attribute.createTime;
		}
		set
		{
			attribute.createTime = value;
		}
	}

	public byte battleState
	{
		get
		{
			return attribute.battleState;
		}
		set
		{
			attribute.battleState = value;
		}
	}

	public static int _AddRpcEnum()
	{
		// Same pattern as the other classes: two fixed entries written into the global map, and
		// the method returns 0.
		Main.gGlobal.gSecretMap[(ushort)21038] = 232619456u;
		Main.gGlobal.gSecretMap[(ushort)21042] = 1354528880u;
		return 0;
	}

	public RTPRandomEnemy_Client()
	{
		classId = (ushort)RPC_RTPRandomEnemy_Enum.RTPRandomEnemy_CLASSID;
	}

	public override void Process(ushort rpcID, PacketBuff packetBuff)
	{
		switch ((RPC_RTPRandomEnemy_Enum)rpcID)
		{
		case RPC_RTPRandomEnemy_Enum.RPC_RTPRandomEnemy_UP_STATE:
			ReadMask(packetBuff);
			UpdateAttribute(packetBuff);
			break;
		}
	}

	public virtual void OnUpdateId(uint UID)
	{
	}

	public virtual void OnUpdateOwnerInfo(uint acctID, string nickName)
	{
	}

	public virtual void OnUpdateMobInfo(uint enemyID, uint level)
	{
	}

	public virtual void OnUpdateMobHP(uint curHp, uint maxHp)
	{
	}

	public virtual void OnUpdateCreateTime(uint createTime)
	{
	}

	public virtual void OnUpdateBattleState(byte battleState)
	{
	}

	/// <summary>
	/// Groups are read in ascending index order. For example, with indices 3 and 4 set, enemyID and
	/// level are read, then curHp and maxHp, and OnUpdateMobInfo runs before OnUpdateMobHP.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff)
	{
		if (m_updateMask.IsUpdated((ushort)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.UID);
			OnUpdateId(attribute.UID);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.ownerInfoMask))
		{
			packetBuff.Read(ref attribute.acctID);
			packetBuff.Read(ref attribute.nickName);
			OnUpdateOwnerInfo(attribute.acctID, attribute.nickName);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.mobInfoMask))
		{
			packetBuff.Read(ref attribute.enemyID);
			packetBuff.Read(ref attribute.level);
			OnUpdateMobInfo(attribute.enemyID, attribute.level);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.mobHPMask))
		{
			// curHp and maxHp are stored as received; nothing here compares them or limits one by
			// the other.
			packetBuff.Read(ref attribute.curHp);
			packetBuff.Read(ref attribute.maxHp);
			OnUpdateMobHP(attribute.curHp, attribute.maxHp);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.createTimeMask))
		{
			packetBuff.Read(ref attribute.createTime);
			OnUpdateCreateTime(attribute.createTime);
		}
		if (m_updateMask.IsUpdated((ushort)UpdateMask.battleStateMask))
		{
			packetBuff.Read(ref attribute.battleState);
			OnUpdateBattleState(attribute.battleState);
		}
	}
}
