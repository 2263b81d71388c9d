/*
 * Base type for client copies of server objects. CreateObject builds the subclass for a class ID,
 * and Read fills the object from a packet and keeps LocalRPCManager's registry pointing at it.
 * Read takes the netId, reconciles the registry, then calls the virtual ReadMask and
 * UpdateAttribute hooks that subclasses extend. Process receives RPCs that ObjectProcess routes
 * here. The class ID is not read here; callers such as NetGroup read it before creating the
 * object.
 */
using System;
using System.Linq;

namespace Dradenia.Network
{
    // NetObject: NetWorking Object     
    // NetObject receive  requst from server and send message to Net

    public class NetObject : IPacketBuff
    {
        public UInt16 classId;
        public RPCNetID m_netId = new RPCNetID();
        public RPCMask m_updateMask = new RPCMask();    //图腾
        public NetObject()
        {

        }

         /// <summary>
         /// Writes classId, netId and mask; Read expects the same layout without the leading
         /// classId.
         /// </summary>
         public void Write(PacketBuff packetBuff)
         {
             //客户端没有此接口
             packetBuff.Write(classId);
             packetBuff.Write<RPCNetID>(m_netId);
             packetBuff.Write<RPCMask>(m_updateMask);
         }
         public void Read(PacketBuff packetBuff)
         {
			 // A zero classId returns before anything is read, so the netId, mask and attributes
			 // stay unread in the packet.
			 if(classId == 0)
			 {
                 Logger.LogMessage("RPC Warning: NetObject Read: null object, classId = 0");
				return;	
			 }
		
             packetBuff.Read<RPCNetID>(ref m_netId);

             // The registry is only reconciled for a valid netId; otherwise the object stays
             // unregistered, but its mask and attributes are still read.
             if (m_netId.IsValid())//读取到的netID不为0
             {
                 Logger.LogMessage("ReadsrvId:"+m_netId.srvId+" ReadobjId:"+m_netId.objId);
                 NetObject tmpObj = LocalRPCManager.GetInstance().FindNetObject(m_netId);
                 if (tmpObj == null)
                 {
                     Logger.LogMessage("Register this");
                     LocalRPCManager.GetInstance().Register(this, m_netId);
                 }
                 else if (tmpObj.classId != classId || tmpObj != this)// classId 与 GetObjClassID(objId)不匹配		//(map内容和id 不匹配）
                 {
					// Logs an extra error only when two distinct guild prototype instances share a
					// netId; the replacement below happens either way.
					if(GlobalDefine.objClassId_GuildPrototype == classId 
						&& tmpObj.classId == GlobalDefine.objClassId_GuildPrototype
						&& tmpObj != this)
					{ 
						Logger.LogMessageError("tmpObj.classId != classId || tmpObj != this !!!! srcId = "
							+ m_netId.srvId.ToString() + "| objId =" + m_netId.objId.ToString());
					}
                     // Another object, or one of a different class, owns this netId, so it is
                     // unregistered and this object takes over the ID.
                     Logger.LogMessage("Delete tmpObj");
                     LocalRPCManager.GetInstance().UnRegister(tmpObj);
                     Logger.LogMessage("Register this");
                     LocalRPCManager.GetInstance().Register(this, m_netId);
                 }
                 else//找到obj
                 { // 旧的NetObject不变，只增加新的掩码即可
                     //此时不要求修改

                 }
             }
             // Mask first, then attributes; a ReadMask override that does not consume the mask
             // leaves it in front of UpdateAttribute.
             ReadMask(packetBuff);
            
			 UpdateAttribute(packetBuff);
          
         }

        /// <summary>
        /// Maps a class ID read from the packet to a new instance of its subclass; an unknown ID is
        /// logged and returns null.
        /// </summary>
        public static NetObject CreateObject(uint classID)
        {
            NetObject obj = null;


            switch (classID)
            {
                case (uint)GlobalDefine.objClassId_Player:
					obj =new Player();
					break;
                case (uint)GlobalDefine.objClassId_RTPAccount:
                    obj = new RTPAccount();
                    break;
			   case (uint)GlobalDefine.objClassId_RTPPartner:
			  		obj =new RTPPartner();
			 		break;
				case (uint)GlobalDefine.objClassId_RTPItem:
					obj =new RTPItem();
					break;
			  case (uint)GlobalDefine.objClassId_BattleTurn:
					obj =new BattleTurn();
					break;
			  case (uint)GlobalDefine.objClassId_BattleUnit:
					obj =new BattleUnit();
					break;
			  case (uint)GlobalDefine.objClassId_QuestHis:
					obj =new QuestHis();
					break;
			  case (uint)GlobalDefine.objClassId_UpgradeInfo:
					obj =new UpgradeInfo();
					break;
			  case (uint)GlobalDefine.objClassId_RTPShopChargeById:
					obj =new RTPChargeShop();
					break;
			  case (uint)GlobalDefine.objClassId_RTPMail:
					obj =new RTPMail();
					break;
			   case (uint)GlobalDefine.objClassId_RTPStackItem:
					obj =new RTPStackItem();
					break;
			   case (uint)GlobalDefine.objClassId_RTPFriend:
					obj =new RTPFriend();
					break;
			   case (uint)GlobalDefine.objClassId_BattleResult:
					obj =new BattleResult();
					break;
				case (uint)GlobalDefine.objClassId_RTPPreFightResult:
					obj =new RTPPreFightResult();
					break;
				case (uint)GlobalDefine.objClassId_RTPChapter:
					obj =new RTPChapter();
					break;
				case (uint)GlobalDefine.objClassId_RTPCardListReward:
					obj =new RTPCardListReward();
					break;
			   case (uint)GlobalDefine.objClassId_RTPRandomEnemy:
				  	obj =new RTPRandomEnemy();
					break;
			  case (uint)GlobalDefine.objClassId_RTPRandomEnemyRecord:
				  	obj =new RTPRandomEnemyRecord();
					break;
                case (uint)GlobalDefine.objClassId_GuildPrototype:
                    obj = new RTPGuild();
                    break;
                case (uint)GlobalDefine.objClassId_GuildMember:
                    obj = new RTPGuildMember();
                    break;
                case (uint)GlobalDefine.objClassId_GuildInvite:
                    obj = new RTPGuildInvite();
                    break;
                case (uint)GlobalDefine.objClassId_GuildHistory:
                    obj = new RTPGuildHistory();
                    break;
                case (uint)GlobalDefine.objClassId_GuildBattleRecord:
                    obj = new RTPGuildBattleRecord();
                    break;
                case (uint)GlobalDefine.objClassId_TeamFormation:
                    obj = new RTPTeamFormation();
                    break;
                default:
                    obj = null;
					Logger.LogMessage("ClassID:"+classID+"is not define");
                    break;
            }
            return obj;
        }
        /// <summary>
        /// Empty by default, so a subclass that does not override it ignores the RPCs that
        /// ObjectProcess routes to it.
        /// </summary>
        public virtual void Process(UInt16 rpcID, PacketBuff packetBuff) { }

		/// <summary>
		/// Empty by default, so a subclass without an override reads nothing past the mask.
		/// </summary>
		public virtual void UpdateAttribute(PacketBuff packetBuff) { }
        //对象信息填到packetBuff中并发给服务器
        public virtual void SendRequest(RPCMask mask) { }
        //写图腾
        public virtual void WriteMask(PacketBuff packetBuff, RPCMask mask) { }
        //读掩码
        public virtual void ReadMask(PacketBuff packetBuff)
        {
            // Each read overwrites the previous mask rather than merging with it.
            packetBuff.Read<RPCMask>(ref m_updateMask);

        }
    }
}
