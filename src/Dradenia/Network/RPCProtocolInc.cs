/*
 * Defines the fixed records that frame every RPC packet, plus common ids. Each record implements
 * IPacketBuff by writing its fields in a set order and reading them back in that same order, so
 * field order is the wire format. RPCHeader takes 6 bytes (a uint CRC and a ushort RPCID).
 * RPCContext takes 14 bytes: a 9-byte SessionID followed by a 5-byte ProcedureID.
 */
using UnityEngine;
namespace Dradenia.Network
{
	public class RPCHeader:IPacketBuff
	{
		public uint uCRC;
		public ushort RPCID;
		public RPCHeader(){}
		public void Write(PacketBuff packetBuff)
		{
			packetBuff.Write(uCRC);
			packetBuff.Write(RPCID);
		}
		public void Read(PacketBuff packetBuff)
		{
			packetBuff.Read(ref uCRC);
			packetBuff.Read(ref RPCID);
		}
	}
    public class RPCContext : IPacketBuff
	{
        public SessionID sessionId = new SessionID();
        public ProcedureID pcdId = new ProcedureID();
		public RPCContext(){}
		public void Write(PacketBuff packetBuff)
		{
            packetBuff.Write(sessionId);
            packetBuff.Write(pcdId);
		}
		public void Read(PacketBuff packetBuff)
		{
            packetBuff.Read(ref sessionId);
            packetBuff.Read(ref pcdId);
		}
	}
    public class SessionID : IPacketBuff
	{
		public byte serviceId;
		public uint socketId;
		public uint ticketId;
        public SessionID() { }
		public void Write(PacketBuff packetBuff)
		{
			packetBuff.Write(serviceId);
			packetBuff.Write(socketId);
			packetBuff.Write(ticketId);
		}
		public void Read(PacketBuff packetBuff)
		{
			packetBuff.Read(ref serviceId);
			packetBuff.Read(ref socketId);
			packetBuff.Read(ref ticketId);
		}
	}
    public class ProcedureID : IPacketBuff
    {
        public byte srvId;
        public uint subId;
        public ProcedureID() { }
        public void Write(PacketBuff packetBuff)
        {
            packetBuff.Write(srvId);
            packetBuff.Write(subId);
        }
        public void Read(PacketBuff packetBuff)
        {
            packetBuff.Read(ref srvId);
            packetBuff.Read(ref subId);
        }
    }
    public class RPCNetID : System.IEquatable<RPCNetID>, IPacketBuff
	{
		public byte srvId;
		public uint objId;
        public RPCNetID() { }
        public RPCNetID(byte serviceId,uint objectId)
        {
            srvId = serviceId;
            objId = objectId;
        }
		/// <summary>
		/// Two ids are equal only when both fields match; null is never equal.
		/// </summary>
		public bool Equals(RPCNetID obj)
		{
			return obj != null && srvId == obj.srvId && objId == obj.objId ? true : false;
		}
		public override bool Equals(object obj)
		{
			return Equals(obj as RPCNetID);
		}
		/// <summary>
		/// XOR of the two fields, so ids that are equal always hash alike; example: srvId 1 and
		/// objId 3 give 2.
		/// </summary>
		public override int GetHashCode()
		{
			return (int)(objId ^ srvId);
		}
		public  void Write(PacketBuff packetBuff)
		{
			packetBuff.Write(srvId);
			packetBuff.Write(objId);
		}
		public  void Read(PacketBuff packetBuff)
		{
			packetBuff.Read(ref srvId);
			packetBuff.Read(ref objId);
		}
        /// <summary>
        /// An id with either part zero counts as unset.
        /// </summary>
        public bool IsValid()
        {
            return srvId!=0 && objId!=0;
        }
	}
	public class RPCMask : IPacketBuff
	{
		public ulong low ;
		public ulong high ;
		public RPCMask(){}
		public void Write(PacketBuff packetBuff)
		{
			packetBuff.Write(low);
			packetBuff.Write(high);
		}
		public void Read(PacketBuff packetBuff)
		{
			packetBuff.Read(ref low);
			packetBuff.Read(ref high);
		}
		/// <summary>
		/// Bits 0–63 are held in low and bits 64–127 in high; example: bit 70 tests bit 6 of high.
		/// The value 256 always answers true, and every other number reports false.
		/// </summary>
		public bool IsUpdated( ushort bit )
		{
			ulong flag = 1;
			if(bit < 64){
				return (low & (flag << bit)) !=0;
			} 
			if( bit < 128 ) {
				return (high & (flag <<(bit - 64))) !=0;
			}
			if( bit == 256) return true;
			return false;
		}
	}
}
