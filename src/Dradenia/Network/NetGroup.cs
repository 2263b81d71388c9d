using System;
using System.Collections.Generic;

namespace Dradenia.Network
{
    //classId  + netID + 客户端属性
    public class NetGroup : IPacketBuff
    {
        //                     classId:uint16    netId:RPCNetID
        public UInt16 classId;
        public RPCNetID m_netId = new RPCNetID();  //group还是一个NetObject
        public RPCMask m_updateMask = new RPCMask();    //图腾
        public List<NetObject> objList = new List<NetObject>();//每一项对应一个crd

        public NetGroup()
        {
           
        }
 

        //读 网络数据
        public void Read(PacketBuff packetBuff)
        {
            // Wire order: group classId, netId, mask, a 16-bit child count, then for each child
            // its classId followed by its body.
            packetBuff.Read(ref classId);
            packetBuff.Read<RPCNetID>(ref m_netId);
            packetBuff.Read<RPCMask>(ref m_updateMask);
            UInt16 childCount = 0;
            packetBuff.Read(ref childCount);
            for (int i = 0; i < childCount; i++)
            {
                // The child's own classId; the group keeps its own.
                UInt16 childClassId = 0;
                packetBuff.Read(ref childClassId);   //读取NetObject的classId
                // An unknown classId makes CreateObject return null, which Read rejects with error
                // R0001: the wire holds no child length, so the rest cannot be read.
                NetObject child = NetObject.CreateObject(childClassId);

                packetBuff.Read<NetObject>(ref child);
                objList.Insert(i, child); //忽略顺序，读到哪个，就放到哪个
            }
        }

        public void Write(PacketBuff packetBuff)
        {

        }
        //获得子对象数目
        public int GetCount()
        {
            return objList.Count;
        }
        //获得子对象
        public NetObject GetChild(int i)
        {

            NetObject child = null;
            // A negative index is not rejected by this check, and the list indexer throws on it.
            if (i < GetCount())
            {
                child = objList[i];
            }
            return child;
        }
    }
}
