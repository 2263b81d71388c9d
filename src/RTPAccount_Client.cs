/*
 * Keeps the client copy of a player account and turns server RPCs into updates of it. An
 * update-state message reads the changed-field mask, then UpdateAttribute pulls only the flagged
 * groups from the same buffer, in a fixed order, into the private struct and calls one OnUpdate
 * hook per group. An add-value result message is decoded as a byte and a string and handed to the
 * abstract CB_AddValueResult. Subclasses must implement that callback and may override any hook.
 * The properties read and write the cached struct only, and nothing here sends values back.
 */
using UnityEngine;
using Dradenia.Network;

public abstract class RTPAccount_Client : NetObject
{
	public RTPAccount_Client() : base()
	{
		// Ties this object to the account RPC enum so that messages for this class id reach
		// Process.
		classId = (ushort)RPC_RTPAccount_Enum.RTPAccount_CLASSID;
		
	}
	
	
	//field declaration
	private _fields attribute;
	
	/// <summary>
	/// Each member names one group of fields that arrive together. UpdateAttribute passes its value
	/// as a byte to m_updateMask.IsUpdated to decide whether that group is in the packet. A new
	/// group needs a member here, its fields in _fields, and a block in UpdateAttribute at the
	/// position the packet carries it.
	/// </summary>
	private enum UpdateMask : ushort
	{
		idMask = 1,
		loginMask = 2,
		infoMask = 3,
		LVMask = 4,
		expMask = 5,
		nextLVexpMask = 6,
		MoneyMask = 7,
		GMoneyMask = 8,
		ActionPointFoodMask = 9,
		ActionPointCommandMask = 10,
		FdPointMask = 11,
		RenownMask = 12,
		BattleFormationMask = 13,
		HeadIconIDMask = 14,
		DefendHeadIconIDMask = 15,
		FacebookIDMask = 16,
		StopWarTimeMask = 17,
		ContestNumMask = 18,
		loginBonusMask = 19,
		PointMask = 20,
		GemMask = 21,
		EnableDefendTeamMask = 22,
		UpdateTimeMask = 23,
		battleUnitCountMask = 24,
		NextFoodRecoveryTimeMask = 25,
		NextCommandRecoveryTimeMask = 26,
		RecoverySpeedupMask = 27,
		maxCardMask = 28,
		guildInfoMask = 29,
	}
	
	
	/// <summary>
	/// Holds every cached account value. Several groups span more than one field, such as food
	/// points with their maximum, or the login bonus with its count, last time and accumulated
	/// count. The strings stay null until their group is first read, because they are struct fields
	/// that start at their default.
	/// </summary>
	struct _fields
	{
		public uint UID;
		public uint fullNameUID;
		public string loginName; 
		public string password; 
		public string nickName; 
		public ushort LV;
		public uint exp;
		public uint nextLVexp;
		public uint money;
		public uint gMoney;
		public uint actionPointFood;
		public uint maxActionPointFood;
		public uint actionPointCommand;
		public uint maxActionPointCommand;
		public uint FdPoint;
		public uint MaxFdPoint;
		public uint renown;
		public uint eventRenown;
		public uint battleFormation;
		public uint headIconID;
		public uint defendHeadIconID;
		public ulong facebookID;
		public uint StopWarTime;
		public ushort contestNum;
		public ushort loginBonusCount;
		public uint lastLoginBonusTime;
		public uint loginBonusCountAcc;
		public uint point;
		public uint gem;
		public byte enableDefendTeam;
		public uint updateTime;
		public byte battleUnitCount;
		public uint nextFoodRecovery;
		public uint maxFoodRecovery;
		public uint nextCommandRecovery;
		public uint maxCommandRecovery;
		public uint speedupFood;
		public uint speedupCommand;
		public ushort max_CardPartner;
		public ushort max_CardItem;
		public uint guildUID;
		public string guildName; 
	}
	
	/// <summary>
	/// Like the other accessors, this works on attribute directly, so a set changes the stored
	/// struct. It does not mark a mask or send anything.
	/// </summary>
	public uint UID
	{
		get{return attribute.UID;}
		set{attribute.UID = value;}
	}
	public uint fullNameUID
	{
		get{return attribute.fullNameUID;}
		set{attribute.fullNameUID = value;}
	}
	public string loginName
	{
		get{return attribute.loginName;}
		set{attribute.loginName = value;}
	}
	/// <summary>
	/// Filled only through the login group, read right after loginName.
	/// </summary>
	public string password
	{
		get{return attribute.password;}
		set{attribute.password = value;}
	}
	public string nickName
	{
		get{return attribute.nickName;}
		set{attribute.nickName = value;}
	}
	public ushort LV
	{
		get{return attribute.LV;}
		set{attribute.LV = value;}
	}
	public uint exp
	{
		get{return attribute.exp;}
		set{attribute.exp = value;}
	}
	public uint nextLVexp
	{
		get{return attribute.nextLVexp;}
		set{attribute.nextLVexp = value;}
	}
	public uint money
	{
		get{return attribute.money;}
		set{attribute.money = value;}
	}
	public uint gMoney
	{
		get{return attribute.gMoney;}
		set{attribute.gMoney = value;}
	}
	public uint actionPointFood
	{
		get{return attribute.actionPointFood;}
		set{attribute.actionPointFood = value;}
	}
	public uint maxActionPointFood
	{
		get{return attribute.maxActionPointFood;}
		set{attribute.maxActionPointFood = value;}
	}
	public uint actionPointCommand
	{
		get{return attribute.actionPointCommand;}
		set{attribute.actionPointCommand = value;}
	}
	public uint maxActionPointCommand
	{
		get{return attribute.maxActionPointCommand;}
		set{attribute.maxActionPointCommand = value;}
	}
	public uint FdPoint
	{
		get{return attribute.FdPoint;}
		set{attribute.FdPoint = value;}
	}
	public uint MaxFdPoint
	{
		get{return attribute.MaxFdPoint;}
		set{attribute.MaxFdPoint = value;}
	}
	public uint renown
	{
		get{return attribute.renown;}
		set{attribute.renown = value;}
	}
	/// <summary>
	/// Has no flag of its own; it arrives with renown in the renown group.
	/// </summary>
	public uint eventRenown
	{
		get{return attribute.eventRenown;}
		set{attribute.eventRenown = value;}
	}
	public uint battleFormation
	{
		get{return attribute.battleFormation;}
		set{attribute.battleFormation = value;}
	}
	public uint headIconID
	{
		get{return attribute.headIconID;}
		set{attribute.headIconID = value;}
	}
	public uint defendHeadIconID
	{
		get{return attribute.defendHeadIconID;}
		set{attribute.defendHeadIconID = value;}
	}
	public ulong facebookID
	{
		get{return attribute.facebookID;}
		set{attribute.facebookID = value;}
	}
	public uint StopWarTime
	{
		get{return attribute.StopWarTime;}
		set{attribute.StopWarTime = value;}
	}
	public ushort contestNum
	{
		get{return attribute.contestNum;}
		set{attribute.contestNum = value;}
	}
	public ushort loginBonusCount
	{
		get{return attribute.loginBonusCount;}
		set{attribute.loginBonusCount = value;}
	}
	/// <summary>
	/// Set only by the loginBonus group, where it is read between loginBonusCount and
	/// loginBonusCountAcc.
	/// </summary>
	public uint lastLoginBonusTime
	{
		get{return attribute.lastLoginBonusTime;}
		set{attribute.lastLoginBonusTime = value;}
	}
	public uint loginBonusCountAcc
	{
		get{return attribute.loginBonusCountAcc;}
		set{attribute.loginBonusCountAcc = value;}
	}
	public uint point
	{
		get{return attribute.point;}
		set{attribute.point = value;}
	}
	public uint gem
	{
		get{return attribute.gem;}
		set{attribute.gem = value;}
	}
	public byte enableDefendTeam
	{
		get{return attribute.enableDefendTeam;}
		set{attribute.enableDefendTeam = value;}
	}
	public uint updateTime
	{
		get{return attribute.updateTime;}
		set{attribute.updateTime = value;}
	}
	public byte battleUnitCount
	{
		get{return attribute.battleUnitCount;}
		set{attribute.battleUnitCount = value;}
	}
	public uint nextFoodRecovery
	{
		get{return attribute.nextFoodRecovery;}
		set{attribute.nextFoodRecovery = value;}
	}
	public uint maxFoodRecovery
	{
		// Set only alongside nextFoodRecovery by the NextFoodRecoveryTime group.
		get{return attribute.maxFoodRecovery;}
		set{attribute.maxFoodRecovery = value;}
	}
	public uint nextCommandRecovery
	{
		get{return attribute.nextCommandRecovery;}
		set{attribute.nextCommandRecovery = value;}
	}
	public uint maxCommandRecovery
	{
		get{return attribute.maxCommandRecovery;}
		set{attribute.maxCommandRecovery = value;}
	}
	public uint speedupFood
	{
		get{return attribute.speedupFood;}
		set{attribute.speedupFood = value;}
	}
	public uint speedupCommand
	{
		get{return attribute.speedupCommand;}
		set{attribute.speedupCommand = value;}
	}
	public ushort max_CardPartner
	{
		get{return attribute.max_CardPartner;}
		set{attribute.max_CardPartner = value;}
	}
	public ushort max_CardItem
	{
		get{return attribute.max_CardItem;}
		set{attribute.max_CardItem = value;}
	}
	public uint guildUID
	{
		get{return attribute.guildUID;}
		set{attribute.guildUID = value;}
	}
	public string guildName
	{
		get{return attribute.guildName;}
		set{attribute.guildName = value;}
	}

	/// <summary>
	/// Registers a fixed number for each RPC id of this class in the global gSecretMap, one entry
	/// for each of the three ids including LAST. The method returns 0.
	/// </summary>
	public static int _AddRpcEnum()
	{

	Main.gGlobal.gSecretMap[(ushort)RPC_RTPAccount_Enum.RPC_RTPAccount_UP_STATE] = 1179415307;

	Main.gGlobal.gSecretMap[(ushort)RPC_RTPAccount_Enum.RPC_RTPAccount_CB_AddValueResult] = 832064586;

	Main.gGlobal.gSecretMap[(ushort)RPC_RTPAccount_Enum.RPC_RTPAccount_LAST] = 45427692;
    	
    	return 0;
	}
	
	
	
	/// <summary>
	/// Casts the raw id to this class's enum. Ids with no case are ignored and the buffer is left
	/// unread.
	/// </summary>
	public override void Process(ushort rpcID, PacketBuff packetBuff )
	{
		RPC_RTPAccount_Enum rpcEnum = (RPC_RTPAccount_Enum)rpcID;
		
		switch(rpcEnum)
		{
			
			case RPC_RTPAccount_Enum.RPC_RTPAccount_UP_STATE:
			{
				// The mask must come off the buffer before any field value, because
				// UpdateAttribute decides from m_updateMask which groups to read next.
				this.ReadMask(packetBuff);
				this.UpdateAttribute(packetBuff);
			}
			break;
		
			// This reply fills nothing in attribute. Its two values go straight to the subclass
			// callback.
			case RPC_RTPAccount_Enum.RPC_RTPAccount_CB_AddValueResult:
				// The locals start at 0 and string.Empty because C# requires a definitely assigned
				// variable to pass by ref. The byte is read before the string, in the order the
				// packet holds them.
				byte result = 0;
				packetBuff.Read(ref result);
				string receiptKey = string.Empty;
				packetBuff.Read(ref receiptKey);
				CB_AddValueResult(result, receiptKey);
				
				break;
		}	
	}
	
	/// <summary>
	/// 快捷更新函数
	/// </summary>
	
	public virtual void OnUpdateId(uint UID, uint fullNameUID) { }
	/// <summary>
	/// Each hook runs after its group is stored, so an override can read the other properties too.
	/// A grouped hook gets every field of its group; for example, OnUpdateLogin receives both
	/// strings from one message.
	/// </summary>
	public virtual void OnUpdateLogin(string loginName, string password) { }
	public virtual void OnUpdateInfo(string nickName) { }
	public virtual void OnUpdateLV(ushort LV) { }
	public virtual void OnUpdateExp(uint exp) { }
	public virtual void OnUpdateNextLVexp(uint nextLVexp) { }
	public virtual void OnUpdateMoney(uint money) { }
	public virtual void OnUpdateGMoney(uint gMoney) { }
	public virtual void OnUpdateActionPointFood(uint actionPointFood, uint maxActionPointFood) { }
	public virtual void OnUpdateActionPointCommand(uint actionPointCommand, uint maxActionPointCommand) { }
	public virtual void OnUpdateFdPoint(uint FdPoint, uint MaxFdPoint) { }
	public virtual void OnUpdateRenown(uint renown, uint eventRenown) { }
	public virtual void OnUpdateBattleFormation(uint battleFormation) { }
	public virtual void OnUpdateHeadIconID(uint headIconID) { }
	public virtual void OnUpdateDefendHeadIconID(uint defendHeadIconID) { }
	public virtual void OnUpdateFacebookID(ulong facebookID) { }
	public virtual void OnUpdateStopWarTime(uint StopWarTime) { }
	public virtual void OnUpdateContestNum(ushort contestNum) { }
	public virtual void OnUpdateLoginBonus(ushort loginBonusCount, uint lastLoginBonusTime, uint loginBonusCountAcc) { }
	public virtual void OnUpdatePoint(uint point) { }
	public virtual void OnUpdateGem(uint gem) { }
	public virtual void OnUpdateEnableDefendTeam(byte enableDefendTeam) { }
	public virtual void OnUpdateUpdateTime(uint updateTime) { }
	public virtual void OnUpdateBattleUnitCount(byte battleUnitCount) { }
	public virtual void OnUpdateNextFoodRecoveryTime(uint nextFoodRecovery, uint maxFoodRecovery) { }
	public virtual void OnUpdateNextCommandRecoveryTime(uint nextCommandRecovery, uint maxCommandRecovery) { }
	public virtual void OnUpdateRecoverySpeedup(uint speedupFood, uint speedupCommand) { }
	public virtual void OnUpdateMaxCard(ushort max_CardPartner, ushort max_CardItem) { }
	public virtual void OnUpdateGuildInfo(uint guildUID, string guildName) { }
	/// <summary>
	/// Abstract, so every concrete subclass must handle the add-value reply that Process decodes.
	/// </summary>
	public abstract void CB_AddValueResult(byte result, string receiptKey);

	/// <summary>
	/// The buffer is read in sequence, so these blocks must stay in the packet's order, and each
	/// block must read exactly its group's fields, or every later value shifts. Example: with only
	/// MoneyMask and GemMask flagged, the method reads one uint into money and calls OnUpdateMoney,
	/// skips every block in between, then reads the next uint into gem and calls OnUpdateGem.
	/// </summary>
	public override void UpdateAttribute(PacketBuff packetBuff )
	{
		if(m_updateMask.IsUpdated((byte)UpdateMask.idMask))
		{
			packetBuff.Read(ref attribute.UID);
			packetBuff.Read(ref attribute.fullNameUID);
			this.OnUpdateId(attribute.UID, attribute.fullNameUID);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.loginMask))
		{
			// Both strings are read whenever the login group is flagged, because the flag covers
			// the pair as a whole.
			packetBuff.Read(ref attribute.loginName);
			packetBuff.Read(ref attribute.password);
			this.OnUpdateLogin(attribute.loginName, attribute.password);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.infoMask))
		{
			packetBuff.Read(ref attribute.nickName);
			this.OnUpdateInfo(attribute.nickName);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.LVMask))
		{
			packetBuff.Read(ref attribute.LV);
			this.OnUpdateLV(attribute.LV);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.expMask))
		{
			packetBuff.Read(ref attribute.exp);
			this.OnUpdateExp(attribute.exp);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.nextLVexpMask))
		{
			packetBuff.Read(ref attribute.nextLVexp);
			this.OnUpdateNextLVexp(attribute.nextLVexp);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.MoneyMask))
		{
			packetBuff.Read(ref attribute.money);
			this.OnUpdateMoney(attribute.money);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.GMoneyMask))
		{
			packetBuff.Read(ref attribute.gMoney);
			this.OnUpdateGMoney(attribute.gMoney);
		}
		
		// Current and maximum food points share one flag, so OnUpdateActionPointFood receives both
		// from the same message.
		if(m_updateMask.IsUpdated((byte)UpdateMask.ActionPointFoodMask))
		{
			packetBuff.Read(ref attribute.actionPointFood);
			packetBuff.Read(ref attribute.maxActionPointFood);
			this.OnUpdateActionPointFood(attribute.actionPointFood, attribute.maxActionPointFood);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.ActionPointCommandMask))
		{
			packetBuff.Read(ref attribute.actionPointCommand);
			packetBuff.Read(ref attribute.maxActionPointCommand);
			this.OnUpdateActionPointCommand(attribute.actionPointCommand, attribute.maxActionPointCommand);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.FdPointMask))
		{
			packetBuff.Read(ref attribute.FdPoint);
			packetBuff.Read(ref attribute.MaxFdPoint);
			this.OnUpdateFdPoint(attribute.FdPoint, attribute.MaxFdPoint);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.RenownMask))
		{
			packetBuff.Read(ref attribute.renown);
			packetBuff.Read(ref attribute.eventRenown);
			this.OnUpdateRenown(attribute.renown, attribute.eventRenown);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.BattleFormationMask))
		{
			packetBuff.Read(ref attribute.battleFormation);
			this.OnUpdateBattleFormation(attribute.battleFormation);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.HeadIconIDMask))
		{
			packetBuff.Read(ref attribute.headIconID);
			this.OnUpdateHeadIconID(attribute.headIconID);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.DefendHeadIconIDMask))
		{
			packetBuff.Read(ref attribute.defendHeadIconID);
			this.OnUpdateDefendHeadIconID(attribute.defendHeadIconID);
		}
		
		// Reads a ulong, the widest value in this method, into facebookID.
		if(m_updateMask.IsUpdated((byte)UpdateMask.FacebookIDMask))
		{
			packetBuff.Read(ref attribute.facebookID);
			this.OnUpdateFacebookID(attribute.facebookID);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.StopWarTimeMask))
		{
			packetBuff.Read(ref attribute.StopWarTime);
			this.OnUpdateStopWarTime(attribute.StopWarTime);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.ContestNumMask))
		{
			packetBuff.Read(ref attribute.contestNum);
			this.OnUpdateContestNum(attribute.contestNum);
		}
		
		// Reads three values, a ushort and then two uints. Each Read overload is chosen by the
		// field's type, so changing a type here changes what is taken from the packet for every
		// group after it.
		if(m_updateMask.IsUpdated((byte)UpdateMask.loginBonusMask))
		{
			packetBuff.Read(ref attribute.loginBonusCount);
			packetBuff.Read(ref attribute.lastLoginBonusTime);
			packetBuff.Read(ref attribute.loginBonusCountAcc);
			this.OnUpdateLoginBonus(attribute.loginBonusCount, attribute.lastLoginBonusTime, attribute.loginBonusCountAcc);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.PointMask))
		{
			packetBuff.Read(ref attribute.point);
			this.OnUpdatePoint(attribute.point);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.GemMask))
		{
			packetBuff.Read(ref attribute.gem);
			this.OnUpdateGem(attribute.gem);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.EnableDefendTeamMask))
		{
			packetBuff.Read(ref attribute.enableDefendTeam);
			this.OnUpdateEnableDefendTeam(attribute.enableDefendTeam);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.UpdateTimeMask))
		{
			packetBuff.Read(ref attribute.updateTime);
			this.OnUpdateUpdateTime(attribute.updateTime);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.battleUnitCountMask))
		{
			packetBuff.Read(ref attribute.battleUnitCount);
			this.OnUpdateBattleUnitCount(attribute.battleUnitCount);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.NextFoodRecoveryTimeMask))
		{
			packetBuff.Read(ref attribute.nextFoodRecovery);
			packetBuff.Read(ref attribute.maxFoodRecovery);
			this.OnUpdateNextFoodRecoveryTime(attribute.nextFoodRecovery, attribute.maxFoodRecovery);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.NextCommandRecoveryTimeMask))
		{
			packetBuff.Read(ref attribute.nextCommandRecovery);
			packetBuff.Read(ref attribute.maxCommandRecovery);
			this.OnUpdateNextCommandRecoveryTime(attribute.nextCommandRecovery, attribute.maxCommandRecovery);
		}
		
		// The food and command speedups are read as one pair, food first.
		if(m_updateMask.IsUpdated((byte)UpdateMask.RecoverySpeedupMask))
		{
			packetBuff.Read(ref attribute.speedupFood);
			packetBuff.Read(ref attribute.speedupCommand);
			this.OnUpdateRecoverySpeedup(attribute.speedupFood, attribute.speedupCommand);
		}
		
		if(m_updateMask.IsUpdated((byte)UpdateMask.maxCardMask))
		{
			packetBuff.Read(ref attribute.max_CardPartner);
			packetBuff.Read(ref attribute.max_CardItem);
			this.OnUpdateMaxCard(attribute.max_CardPartner, attribute.max_CardItem);
		}
		
		// This is the last group read. Anything added after it would be read after the guild name.
		if(m_updateMask.IsUpdated((byte)UpdateMask.guildInfoMask))
		{
			packetBuff.Read(ref attribute.guildUID);
			packetBuff.Read(ref attribute.guildName);
			this.OnUpdateGuildInfo(attribute.guildUID, attribute.guildName);
		}		
	}
}
