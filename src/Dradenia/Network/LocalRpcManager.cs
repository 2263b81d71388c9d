/*
 * Receives raw packets, decodes them on a background thread, and runs them when ExecutePacketBuff
 * is called, routing each one to the message service or to a registered NetObject. Packets pass
 * through two pairs of double-buffered queues. AddNetworkPacketBuff fills m_PacketBuffQueue; the
 * decode thread swaps it with m_ProcessQueue, decodes and checks each packet, and pushes those
 * that pass into m_DecodedQueue. ExecutePacketBuff then swaps that queue with m_ExecuteQueue and
 * dispatches each packet by its RPC ID. ObjectProcess finds target objects through a static map
 * from RPCNetID to NetObject, which Register fills.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;
using ProtoBuf;
using Dradenia.Math;
using UnityEngine;

namespace Dradenia.Network
{
    public  class LocalRPCManager
    {
		public  int receivedCount=0;
		public	int processedCount=0;
		public	int count3=0;
		
        public int UploadTraffic=0;
        public int DownloadTraffic=0;

        /// <summary>
        /// Static, so every instance shares this one registry; lookups rely on RPCNetID's equality
        /// as a dictionary key.
        /// </summary>
        static Dictionary<RPCNetID, NetObject> m_netIdMap = new Dictionary<RPCNetID, NetObject>();

        static LocalRPCManager localRPCManager = null;

		/// <summary>
		/// Filled from the 256 bytes of an RPC 0xFFFF packet and passed to AES.KeyExpansion; it is
		/// overwritten each time such a packet arrives.
		/// </summary>
		public byte[] keyData = new byte[256];


		Thread decodeThread;

       public Queue<PacketBuff> m_PacketBuffQueue = new Queue<PacketBuff>();
	   Queue<PacketBuff> m_TmpQueue;
	   Queue<PacketBuff> m_ProcessQueue = new Queue<PacketBuff>();
        Queue<PacketBuff> m_DecodedQueue = new Queue<PacketBuff>();
        Queue<PacketBuff> m_ExecuteQueue = new Queue<PacketBuff>();

		/// <summary>
		/// The decode thread sets this for a whole batch, and ExecutePacketBuff skips its turn
		/// while it is true.
		/// </summary>
		private bool Decoding=false;

		/// <summary>
		/// Set by OnProcess and read by the decode loop right after it, to decide whether to keep
		/// or release the packet.
		/// </summary>
		private bool crcValid=true;

        public bool DecodReady = true;
        /// <summary>
        /// Starts DecodePacketBuff on a background thread, which does not keep the process alive
        /// and loops while DecodReady is true.
        /// </summary>
        LocalRPCManager()
        {
            decodeThread = new Thread(new ThreadStart(DecodePacketBuff));
            decodeThread.IsBackground = true;
            decodeThread.Start();
        }
		/// <summary>
		/// The first call creates the instance and so starts the decode thread; later calls return
		/// the same object.
		/// </summary>
		public static LocalRPCManager GetInstance()
		{
			if (localRPCManager == null)
			{
                localRPCManager = new LocalRPCManager();
			}

			return localRPCManager;
		}


		/// <summary>
		/// Throttles the producer: while more than 100 packets wait, the caller sleeps in 50 ms
		/// steps. It then counts the packet and adds its size to DownloadTraffic under the queue's
		/// lock.
		/// </summary>
		public void AddNetworkPacketBuff(PacketBuff packetBuff)
		{
			while(m_PacketBuffQueue.Count>100)
				Thread.Sleep(50);
			lock (((ICollection)m_PacketBuffQueue).SyncRoot)
			{
				receivedCount++;
                DownloadTraffic += packetBuff.GetSize();
				m_PacketBuffQueue.Enqueue(packetBuff);
			}
		}
        public void AddDecodedPacketBuff(PacketBuff packetBuff)
        {
            lock (((ICollection)m_DecodedQueue).SyncRoot)
            {
                m_DecodedQueue.Enqueue(packetBuff);
            }
        }
		public bool IsNetWorkPacketEmpty()
		{
			return m_PacketBuffQueue.Count == 0 ? true : false;
		}
		public bool IsDecodedPacketEmpty()
		{
			return m_DecodedQueue.Count == 0 ? true : false;
		}
        /// <summary>
        /// Exchanges the incoming queue and the processing queue under a lock, so the producer
        /// keeps filling an empty queue while the decode thread drains the full one.
        /// </summary>
        public void SwapNetworkPacketBuff()
        {
            lock (((ICollection)m_PacketBuffQueue).SyncRoot)
            {
					m_TmpQueue = m_ProcessQueue;
					m_ProcessQueue = m_PacketBuffQueue;
                   	m_PacketBuffQueue =m_TmpQueue;
            }
            return;
        }
		public void SwapDecodedPacketBuff()
        {
            lock (((ICollection)m_DecodedQueue).SyncRoot)
            {
					m_TmpQueue = m_ExecuteQueue;
					m_ExecuteQueue = m_DecodedQueue;
                   	m_DecodedQueue = m_TmpQueue;
            }
            return;
        }

        /// <summary>
        /// Polls about every 16 ms. Each packet goes to the decoded queue unless it is the key
        /// packet (RPC 65535) or failed its check; those are returned with
        /// PacketBuff.ReleaseInstance.
        /// </summary>
        public void DecodePacketBuff()        
		{
            while (DecodReady)
            {
                if (!IsNetWorkPacketEmpty())
                {
					Decoding=true;
                    SwapNetworkPacketBuff();
                    while (m_ProcessQueue.Count > 0)
                    {
                        PacketBuff packetBuff = m_ProcessQueue.Dequeue();
                        // A SystemException from OnProcess is logged and the packet is dropped like
                        // one that fails CRC.
                        try
                        {
                            OnProcess(packetBuff);
                        }
                        catch (SystemException e)
                        {
                            Debug.LogError(e);
                            crcValid = false;
                        }
                        if (packetBuff.header.RPCID != 65535 && crcValid)
                        {
                            AddDecodedPacketBuff(packetBuff);
                        }
                        else
                        {
                            PacketBuff.ReleaseInstance(packetBuff);
                        }
                    }
                    if (m_ProcessQueue.Count != 0)
                    {
                        throw new SystemException("Error ProcessQueue not empty");
                    }
					Decoding=false;
                }
				Thread.Sleep(16);
            }
        }


		/// <summary>
		/// If decoded packets are waiting and no batch is being decoded, swaps them out and calls
		/// DoProcess on each in arrival order, releasing each packet afterwards. An exception from
		/// DoProcess stops the loop and propagates to the caller.
		/// </summary>
		public void ExecutePacketBuff()
		{
			if(!GetInstance().IsDecodedPacketEmpty() &&!Decoding)
			{
				SwapDecodedPacketBuff();
				while (m_ExecuteQueue.Count > 0)
				{
					PacketBuff packetBuff = m_ExecuteQueue.Dequeue();
					DoProcess(packetBuff.header.RPCID, packetBuff);
					PacketBuff.ReleaseInstance(packetBuff);
				}
			}
		}
		public void SetServiceId(byte srvId)
		{
		}

        /// <summary>
        /// The header is read first. RPC 0xFFFF carries a 256-byte key, which is read byte by byte
        /// and expanded; the player status and socket are then marked ready, with no CRC check. Any
        /// other packet is decrypted with its RPC's secret, decompressed and CRC-checked, and only
        /// a valid one has its RPCContext read.
        /// </summary>
        void OnProcess(PacketBuff packetBuff)
        {
			processedCount ++;
			// Reset for each packet, so an earlier failure does not carry over.
			crcValid = true;
            packetBuff.Read<RPCHeader>(ref packetBuff.header);
			if(packetBuff.header.RPCID == 0xFFFF)
			{
				for (int i = 0; i < 256; ++i)
				{
					keyData[i] = 0;
					packetBuff.Read(ref keyData[i]);
				}

				AES.KeyExpansion(keyData, 256);
				Main.gPlayerStatus = PlayerStatusEnum.InConnect;
				Main.gGlobal.gSocketTCP.aesReady = true;
				return;
			}
            uint secret = Main.gGlobal.GetSecret(packetBuff.header.RPCID);
            MiddleFilter.Decrypt(ref packetBuff,secret);
            MiddleFilter.Decompress(ref packetBuff);
            //CRC
			if(MiddleFilter.IsValidCRC(packetBuff))
            {
                packetBuff.Read<RPCContext>(ref packetBuff.context);
                
            }
			else
			{
				Logger.LogMessage("Valid CRC failed");
				crcValid = false;
				return;
			}

        }

        /// <summary>
        /// IDs 2001 to 2998 go to the message service and return true. IDs in the listed ranges
        /// (for example 20150, inside 20100–20199) go to ObjectProcess; any other ID is only
        /// logged. Both of those paths return false.
        /// </summary>
        public bool DoProcess(ushort rpcID, PacketBuff packetBuff)
        {
            if (rpcID > 2000 && rpcID < 2999)
            {
             Main.gGlobal.gMessageService.Process(rpcID, packetBuff);
                return true;
            }
            if (rpcID >= 35000 && rpcID <= 39999 ||
                (rpcID >= 20100 && rpcID <= 20199) ||
                (rpcID >= 20200 && rpcID <= 20299) ||
                (rpcID >= 20500 && rpcID <= 20599) ||
                (rpcID >= 20000 && rpcID <= 20099) ||
                (rpcID >= 30800 && rpcID <= 30999) ||
                (rpcID >= 31000 && rpcID <= 31199) ||
                (rpcID >= 20300 && rpcID <= 20399) ||
                (rpcID >= 20600 && rpcID <= 20699) ||
                (rpcID >= 20400 && rpcID <= 20499) ||
                (rpcID >= 30600 && rpcID <= 30799) ||
                (rpcID >= 20800 && rpcID <= 20899) ||
                (rpcID >= 20700 && rpcID <= 20799) ||
                (rpcID >= 20900 && rpcID <= 20999) ||
                (rpcID >= 21000 && rpcID <= 21099) ||
                (rpcID >= 21100 && rpcID <= 21199) ||
                (rpcID >= 21200 && rpcID <= 21299) ||
                (rpcID >= 21400 && rpcID <= 21499) ||
                (rpcID >= 21300 && rpcID <= 21399) ||
                (rpcID >= 21500 && rpcID <= 21599) ||
                (rpcID >= 21700 && rpcID <= 21799) ||
                (rpcID >= 21800 && rpcID <= 21899))
            {
                ObjectProcess(rpcID, packetBuff);
            }
            else
            {
                Logger.LogMessage("DoProcess Error");
            }
            return false;
        }

        /// <summary>
        /// Reads the target RPCNetID, which follows the context that OnProcess already read, and
        /// hands the rest of the packet to that object. An unregistered ID throws.
        /// </summary>
        public void ObjectProcess(UInt16 rpcID, PacketBuff packetBuff)
        {
            //Service 模块 负责转发到具体的NetObject
            RPCNetID netId = new RPCNetID();
            packetBuff.Read<RPCNetID>(ref netId);
            NetObject obj = FindNetObject(netId);

            if (obj != null)
            {
                obj.Process(rpcID, packetBuff);
            }
            else
            {
                throw new Exception("Warning : not find obj in the m_netIdMap");
            }
        }

        public NetObject FindNetObject(RPCNetID netId)
        {
            if(m_netIdMap.ContainsKey(netId))
            {
                return m_netIdMap[netId];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Removes the entry under obj's current m_netId, then adds obj under netId. Dictionary.Add
        /// throws if another object still holds netId.
        /// </summary>
        public void Register(NetObject obj, RPCNetID netId)
        {
            m_netIdMap.Remove(obj.m_netId);//对象的netId = (0,0)
            m_netIdMap.Add(netId, obj);
            Logger.LogMessage("RegistersrvId:"+netId.srvId+" RegisterobjId:"+netId.objId);
        }

        /// <summary>
        /// Removes by the object's own m_netId, so it must still hold the ID it was registered
        /// under.
        /// </summary>
        public void UnRegister(NetObject obj)
        {
            m_netIdMap.Remove(obj.m_netId);
        }

        void DeleteNetObject(NetObject obj)
        {
            UnRegister(obj);
            obj = null;
        }
    }
};
