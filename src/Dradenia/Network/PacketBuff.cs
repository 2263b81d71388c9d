/*
 * Serializes RPC packets into a fixed byte array and reads them back. It tracks three values: a
 * cursor (m_Cursor), a logical length (m_Size) and a capacity. A packet is built in three steps:
 * WritePackHeader reserves the two-byte size prefix and writes the RPC header and the global
 * context, then the payload Write calls follow, then WritePackSize stamps the final length into
 * bytes 0–1. Every Write advances both the cursor and the size, while every Read advances only the
 * cursor, so reads must follow the exact order and types of the matching writes. Collections carry
 * a uint element count first, composite objects serialize themselves through IPacketBuff, and
 * instances are recycled through a small static pool guarded by a lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Dradenia.Network
{
    public class PacketBuff
    {
        /// <summary>
        /// Bytes reserved at the start of every packet for the ushort total length that
        /// WritePackSize fills in; payload writing starts after them.
        /// </summary>
        public const ushort BUFFER_HEADER_SIZE = 2;
        /// <summary>
        /// Filled by WritePackHeader; its RPCID is also put into the out-of-range and null-object
        /// exception messages, so an error names the packet being built or parsed.
        /// </summary>
        public RPCHeader header = new RPCHeader();
        public RPCContext context = new RPCContext();
        /// <summary>
        /// ReleaseInstance refuses new entries only once the count is above this, so a push is
        /// still allowed at exactly 10 and at most 11 buffers are kept.
        /// </summary>
        private const int PoolMaxCount = 10;
        /// <summary>
        /// 61440 bytes, which still fits the ushort capacity and cursor (max 65535); only arrays of
        /// exactly this length are accepted back into the pool.
        /// </summary>
        public const int BufferDefaultSize = 60 * 1024;
		/// <summary>
		/// Logical packet length in bytes, counting the two-byte prefix once WritePackHeader has
		/// run; WritePackSize writes this value into the prefix.
		/// </summary>
		public ushort m_Size;
        /// <summary>
        /// Next byte position to write or read; writes move it together with m_Size, reads move it
        /// alone.
        /// </summary>
        private ushort m_Cursor;
        private ushort m_Capacity;
        public byte[] m_Buffer;
        /// <summary>
        /// Scratch array reused by the primitive writers to hold BitConverter output before it is
        /// copied into m_Buffer.
        /// </summary>
        byte[] tmpBuff;
        /// <summary>
        /// Allocates the backing array at the given size; because capacity is a ushort, a buffer
        /// can never exceed 65535 bytes.
        /// </summary>
        public PacketBuff(ushort capacity)
        {
            m_Buffer = new byte[capacity];
            m_Capacity = capacity;
        }
        public PacketBuff()
            :this((ushort)BufferDefaultSize)
        {
        }
        /// <summary>
        /// Shared by every caller of CreateInstance and ReleaseInstance, which lock on it while
        /// popping and pushing.
        /// </summary>
        public static Stack<PacketBuff> m_Pool = new Stack<PacketBuff>();
        /// <summary>
        /// Pops a pooled buffer if one exists, otherwise allocates a new default-size one. Only the
        /// cursor and size are reset; the array contents, header and context keep what the previous
        /// user left, so a caller must overwrite anything it later reads.
        /// </summary>
        public static PacketBuff CreateInstance()
        {
            PacketBuff packetBuff = null;
            lock (m_Pool)
            {
                if (m_Pool.Count > 0)
                {
                    packetBuff = m_Pool.Pop();
                    if (packetBuff != null)
                    {
                        packetBuff.m_Cursor = 0;
                        packetBuff.m_Size = 0;
                    }
                }
            }
            // Covers both an empty pool and a null entry popped from it.
            if (packetBuff == null)
            {
                packetBuff = new PacketBuff((ushort)BufferDefaultSize);
            }

            return packetBuff;
        }
        /// <summary>
        /// Returns a buffer for reuse. A buffer is dropped instead when the pool is already over
        /// PoolMaxCount, or when SetData replaced its array with one of a different length; this
        /// keeps every pooled array at BufferDefaultSize. A buffer already in the pool is not
        /// pushed twice, because a second copy would later be handed to two callers at once; a
        /// warning is logged instead.
        /// </summary>
        public static void ReleaseInstance(PacketBuff packetBuff)
        {
            if (m_Pool.Count > PoolMaxCount)
            {
                packetBuff = null;
                return;
            }
            if (packetBuff.m_Buffer.Length != BufferDefaultSize)
            {
                packetBuff = null;
                return;
            }
            lock (m_Pool)
            {
                if (!m_Pool.Contains(packetBuff))
                {
                    m_Pool.Push(packetBuff);
                    packetBuff = null;
                }
                else
                {
                    Logger.LogMessage("PacketBuff Pool Warning : Instance pool contains PacketBuff");
                }
            }
        }
        /// <summary>
        /// Empties the pool and leaves the dropped buffers to the garbage collector; unlike the
        /// other pool methods it does not take the lock.
        /// </summary>
        public static void ClearPool()
        {
            m_Pool.Clear();
        }
        public ushort GetCapacity()
        {
            return m_Capacity;
        }
		
        public ushort GetSize()
        {
            return m_Size;
        }

        /// <summary>
        /// Sets the logical length without touching the cursor or the bytes, for example after
        /// filling the array through Write(byte[], int, int), which does not change m_Size.
        /// </summary>
        public void SetSize(ushort size)
        {
            m_Size = size;
        }
        /// <summary>
        /// Readers use this to skip or rewind, for instance to position the cursor after SetData;
        /// it leaves m_Size unchanged.
        /// </summary>
        public void SetCursor(ushort position)
        {
            m_Cursor = position;
        }
        /// <summary>
        /// Called only by writers: the written span extends both the logical length and the
        /// position.
        /// </summary>
        void ShiftCursor(ushort offset)
        {
            m_Size += offset;
            m_Cursor += offset;
        }
        /// <summary>
        /// Throws when writing offset more bytes would push m_Size past capacity. It checks m_Size,
        /// not m_Cursor, so it relies on the two moving together during writing, which
        /// WritePackHeader and ShiftCursor maintain. Example: with m_Size 61436 and capacity 61440,
        /// writing a uint (4 bytes) passes, but writing a ulong (8 bytes) throws.
        /// </summary>
        void IsOutOfRange(int offset)
        {
            int newSize = m_Size + offset;
            if (newSize > m_Capacity)
            {
                throw new System.ArgumentOutOfRangeException("Warning W0004 :Out Of Range. RPCID:" + header.RPCID);
            }
        }
		#region Buffer
		/// <summary>
		/// Returns the whole backing array rather than a copy trimmed to m_Size; GetSize gives the
		/// valid length.
		/// </summary>
		public byte[] GetData()
		{
			return m_Buffer;
		}
		/// <summary>
		/// Loads received bytes into the buffer starting at index 0. The array is replaced only
		/// when newSize exceeds the current capacity, and in that case newCapacity must be at least
		/// newSize for the copy to fit. The cursor is not touched. Example: on a default buffer, a
		/// newSize of 100 reuses the 61440-byte array whatever newCapacity says.
		/// </summary>
		public void SetData(byte[] newData,ushort newSize,ushort newCapacity)
		{
			if (newSize > m_Capacity) {
				m_Buffer = new byte[newCapacity];
				m_Capacity = newCapacity;
			}
			System.Array.Copy (newData, 0, m_Buffer, 0, newSize);
			m_Size = newSize;
		}
        /// <summary>
        /// Raw copy of size bytes from the start of buffer to position offset; it neither checks
        /// capacity nor moves the cursor or size.
        /// </summary>
        public void Write(byte[] buffer, int offset, int size)
        {
            System.Array.Copy(buffer, 0, m_Buffer, offset, size);
        }
        /// <summary>
        /// Writes a uint length prefix followed by the bytes; Read(out byte[]) reverses it.
        /// Example: a 10-byte array adds 4 + 10 = 14 bytes to the packet.
        /// </summary>
        public void Write(byte[] buffer)
        {
            Write((uint)buffer.Length);
            Logger.LogMessage("Hello ar!!!!! the lenght of the buffer writing is "+buffer.Length);
            IsOutOfRange(buffer.Length);
            // The ushort cast on the length cannot lose data here, because the capacity check
            // above already rejects any array longer than the buffer can hold.
            System.Array.Copy(buffer, 0, m_Buffer, m_Cursor, (ushort)buffer.Length);
            ShiftCursor((ushort)(buffer.Length * 1));
        }
        /// <summary>
        /// Reads a uint length and copies that many following bytes into a new array. The bound is
        /// checked against the whole backing array rather than m_Size. The sum is taken as long, so
        /// a huge length cannot wrap around and slip past the check.
        /// </summary>
        public void Read(out byte[] buffer) 
        {
            uint bufferSize = 0;
            Read(ref bufferSize);
            Logger.LogMessage("The size of downloaded image is " + bufferSize);
            if ((long)m_Cursor + bufferSize > m_Buffer.Length)
            {
                throw new System.ArgumentOutOfRangeException("Error R0002:read size out of range. RPCID:" + header.RPCID);
            }
            buffer = new byte[bufferSize];
            System.Array.Copy(m_Buffer, m_Cursor, buffer, 0, (long)bufferSize);
            m_Cursor += (ushort)bufferSize;
        }

        /// <summary>
        /// Writes the string as UTF-16 little-endian code units, with no length prefix and nothing
        /// after them; null is treated as empty and writes zero bytes. Example: "ab" writes 4
        /// bytes. Write(string) adds the prefix that Read(string) needs.
        /// </summary>
        public void WriteLittleUniNull(string value)
        {
            if (value == null)
            {
                value = "";
            }
            ushort size = (ushort)value.Length;
            IsOutOfRange(value.Length * 2);
            // Encoding.Unicode yields exactly two bytes per char, matching the size checked above
            // and the shift below.
            tmpBuff = System.Text.Encoding.Unicode.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor((ushort)(size * 2));
        }
        /// <summary>
        /// Starts a packet, which also resets a reused buffer. Cursor and size jump to 2 so the
        /// size prefix stays free, then the header with a zero CRC and the given RPCID is written,
        /// then the global context. It must come before any payload write, and WritePackSize must
        /// come after the last one.
        /// </summary>
        public void WritePackHeader(ushort RPCID)
        {
            m_Cursor = BUFFER_HEADER_SIZE;
            m_Size = BUFFER_HEADER_SIZE;
            header.uCRC = 0;
            header.RPCID = RPCID;
            // Goes through Write<T>, so RPCHeader lays down its own fields.
            Write(header);
            Write(Main.gGlobal.gContext);
        }
        /// <summary>
        /// Stores m_Size into bytes 0 and 1 in BitConverter's byte order; it must run last, because
        /// any later write would leave the prefix stale.
        /// </summary>
        public void WritePackSize()
        {
            tmpBuff = System.BitConverter.GetBytes(m_Size);
            m_Buffer[0] = tmpBuff[0];
            m_Buffer[1] = tmpBuff[1];
        }
		#region Primitive Type

        /// <summary>
        /// Stored as one byte: 1 for true, 0 for false.
        /// </summary>
        public void Write(bool value)
        {
            Write((byte)(value ? 1 : 0));
        }
        /// <summary>
        /// Only a byte equal to 1 reads as true; 0 and every other value read as false.
        /// </summary>
        public void Read(ref bool value)
        {
            byte byteValue = 0;
            Read (ref byteValue);
            value = byteValue == 1 ? true : false;
        }
        /// <summary>
        /// Lists are a uint count followed by each element; the Read(ref List) of the same element
        /// type decodes them.
        /// </summary>
        public void Write(List<bool> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        /// <summary>
        /// Requires a non-null list. Items are inserted at indexes 0 to count-1, so any items
        /// already in the list end up after the new ones: an existing [x] plus reading a and b
        /// gives [a, b, x].
        /// </summary>
        public void Read(ref List<bool> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                bool temp = false;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        /// <summary>
        /// Dictionaries are a uint count followed by key/value pairs in the dictionary's
        /// enumeration order.
        /// </summary>
        public void Write(Dictionary<uint, bool> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        /// <summary>
        /// Both key and value are read before the duplicate check, so the cursor stays aligned with
        /// the stream. On a repeated key the first value wins, and the later one is discarded with
        /// a log line.
        /// </summary>
        public void Read(ref Dictionary<uint, bool> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                bool value = false;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }
        /// <summary>
        /// Writes a ushort count of UTF-16 code units, then the units themselves. Example: "hi"
        /// writes 2 bytes of count then 4 bytes of text, 6 in all. A null string is written with
        /// count 0 and reads back as an empty string.
        /// </summary>
        public void Write(string value)
        {
            ushort size = (ushort)(value == null ? 0 : value.Length);
            Write(size);
            WriteLittleUniNull(value);
        }
        /// <summary>
        /// Decodes size * 2 bytes at the cursor and advances past them; nothing here checks that
        /// span against m_Size.
        /// </summary>
        public void Read(ref string value)
        {
            ushort size = 0;
            Read(ref size);
            System.Text.UnicodeEncoding unicodeText = new System.Text.UnicodeEncoding();
            value = unicodeText.GetString(m_Buffer, m_Cursor , size * 2);
            m_Cursor += (ushort)(size * 2);
        }
        public void Write(List<string> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<string> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                string temp = string.Empty;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, string> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, string> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                string value = string.Empty;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }
        /// <summary>
        /// Every primitive writer below follows the same steps: capacity check, copy at the cursor,
        /// then shift.
        /// </summary>
        public void Write(byte value)
        {
            IsOutOfRange(1);
            m_Buffer[m_Cursor] = value;
            ShiftCursor(sizeof(byte));
        }
        /// <summary>
        /// Primitive reads do no range check of their own. Reading past the backing array raises
        /// the array or BitConverter exception, and reading past m_Size returns whatever bytes lie
        /// there.
        /// </summary>
        public void Read(ref byte value)
        {
            value = m_Buffer[m_Cursor];
            m_Cursor += sizeof(byte);
        }
        public void Write(List<byte> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }


        public void Read(ref List<byte> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                byte temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, byte> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, byte> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                byte value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }

        /// <summary>
        /// Multi-byte values go through BitConverter, so write and read both use the running
        /// machine's byte order.
        /// </summary>
        public void Write(ushort value)
        {
            IsOutOfRange(2);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(ushort));
        }
        public void Read(ref ushort value)
        {
            value = System.BitConverter.ToUInt16(m_Buffer, m_Cursor);
            m_Cursor += sizeof(ushort);
        }
        public void Write(List<ushort> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<ushort> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                ushort temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, ushort> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, ushort> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                ushort value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }

        /// <summary>
        /// This overload also carries every collection count and dictionary key.
        /// </summary>
        public void Write(uint value)
        {
            IsOutOfRange(4);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(uint));
        }
        public void Read(ref uint value)
        {
            value = System.BitConverter.ToUInt32(m_Buffer, m_Cursor);
            m_Cursor += sizeof(uint);
        }
        public void Write(List<uint> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<uint> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, uint> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, uint> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                uint value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }
        }
        public void Write(ulong value)
        {
            IsOutOfRange(8);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(ulong));
        }
        public void Read(ref ulong value)
        {
            value = System.BitConverter.ToUInt64(m_Buffer, m_Cursor);
            m_Cursor += sizeof(ulong);
        }
        public void Write(List<ulong> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<ulong> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                ulong temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, ulong> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, ulong> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                ulong value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }
        public void Write(short value)
        {
            IsOutOfRange(2);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(short));
        }
        public void Read(ref short value)
        {
            value = System.BitConverter.ToInt16(m_Buffer, m_Cursor);
            m_Cursor += sizeof(short);
        }
        public void Write(List<short> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<short> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                short temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, short> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, short> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                short value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }

        public void Write(int value)
        {
            IsOutOfRange(4);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(int));
        }
        public void Read(ref int value)
        {
            value = System.BitConverter.ToInt32(m_Buffer, m_Cursor);
            m_Cursor += sizeof(int);
        }
        public void Write(List<int> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<int> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                int temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, int> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, int> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                int value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }
        public void Write(long value)
        {
            IsOutOfRange(8);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(long));
        }
        public void Read(ref long value)
        {
            value = System.BitConverter.ToInt64(m_Buffer, m_Cursor);
            m_Cursor += sizeof(long);
        }
        public void Write(List<long> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<long> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                long temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, long> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, long> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                long value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }

        }

        /// <summary>
        /// Floats and doubles are stored as their IEEE 754 bit patterns, 4 and 8 bytes
        /// respectively.
        /// </summary>
        public void Write(float value)
        {
            IsOutOfRange(4);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(float));
        }
        public void Read(ref float value)
        {
            value = System.BitConverter.ToSingle(m_Buffer, m_Cursor);
            m_Cursor += sizeof(float);
        }
        public void Write(List<float> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<float> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                float temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, float> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, float> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                float value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }
        }
        public void Write(double value)
        {
            IsOutOfRange(8);
            tmpBuff = System.BitConverter.GetBytes(value);
            tmpBuff.CopyTo(m_Buffer, m_Cursor);
            ShiftCursor(sizeof(double));
        }
        public void Read(ref double value)
        {
            value = System.BitConverter.ToDouble(m_Buffer, m_Cursor);
            m_Cursor += sizeof(double);
        }
        public void Write(List<double> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; ++i)
            {
                Write(objList[i]);
            }
        }
        public void Read(ref List<double> objList)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                double temp = 0;
                Read(ref temp);
                objList.Insert(i, temp);
            }

        }
        public void Write(Dictionary<uint, double> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        public void Read(ref Dictionary<uint, double> objMap)
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                double value = 0;
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }
        }
		#endregion
        /// <summary>
        /// Composite objects serialize themselves: obj must implement IPacketBuff, otherwise the
        /// cast throws InvalidCastException. Null is rejected first, with the RPCID in the message.
        /// Because T is unconstrained in Write&lt;T&gt;(List&lt;T&gt;) and
        /// Write&lt;T&gt;(Dictionary&lt;uint, T&gt;), each of their elements reaches this overload.
        /// </summary>
        public void Write<T>(T obj)
        {
            if (obj == null)
            {
                throw new System.NullReferenceException("Error:W0001. RPCID:" + header.RPCID);
            }
            ((IPacketBuff)obj).Write(this);
        }

        /// <summary>
        /// Fills an existing object in place, so obj must already be a non-null IPacketBuff
        /// instance; nothing is allocated here.
        /// </summary>
        public void Read<T>(ref T obj)
        {
            if (obj == null)
            {
                throw new System.NullReferenceException("Error R0001:read object is null. RPCID:"+header.RPCID);
            }
            ((IPacketBuff)obj).Read(this);
        }
        public void Write<T>(List<T> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; i++)
            {
                Write(objList[i]);
            }
        }
        /// <summary>
        /// For reference types default(T) is null, so a fresh new T() is built for each element and
        /// filled by Read&lt;T&gt;, which keeps every entry a separate object.
        /// </summary>
        public void Read<T>(ref List<T> objList) where T: new()
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; i++)
            {
                T temp = default(T)==null?new T():default(T);
                Read(ref temp);
                objList.Insert(i, temp);
            }
        }
        /// <summary>
        /// Encodes exactly like Write&lt;T&gt;(List&lt;T&gt;); ReadNetobject is its matching
        /// reader.
        /// </summary>
        public void WriteNetobject<T>(List<T> objList)
        {
            uint count = (uint)objList.Count;
            Write(count);
            for (int i = 0; i < count; i++)
            {
                Write(objList[i]);
            }
        }
        public void ReadNetobject<T>(ref List<T> objList) where T : new()
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; i++)
            {
                T temp = default(T) == null ? new T() : default(T);
                Read(ref temp);
                objList.Insert(i, temp);
            }
        }
        public void Write<T>(Dictionary<uint, T> objMap)
        {
            uint count = (uint)objMap.Count;
            Write(count);
            foreach (var iter in objMap)
            {
                Write(iter.Key);
                Write(iter.Value);
            }
        }
        /// <summary>
        /// Uses the same layout and duplicate-key rule as the primitive dictionary readers, with
        /// each value built as in Read&lt;T&gt;(ref List&lt;T&gt;).
        /// </summary>
        public void Read<T>(ref Dictionary<uint, T> objMap) where T : new()
        {
            uint count = 0;
            Read(ref count);
            for (int i = 0; i < count; ++i)
            {
                uint key = 0;
                Read(ref key);
                T value = default(T) == null ? new T() : default(T);
                Read(ref value);
                if (objMap.ContainsKey(key))
                {
                    Logger.LogMessage("Key Repeat. Key = " + key);
                    continue;
                }
                objMap.Add(key, value);
            }
        }
		#endregion
	}
}
