using System;
using System.Collections.Generic;
using Dradenia.Math;
using Dradenia.Network;

/// <summary>
/// The filter between the socket and the RPC layer. A sealed frame is
/// [u16 size][u32 crc][u16 rpcId][payload]; the payload (context and body) is Huffman-compressed,
/// then encrypted with AES and the RPC's secret. The CRC is taken over the plain payload. The
/// incoming side runs on the decode thread and works in place on the same PacketBuff.
/// </summary>
public static class MiddleFilter
{
	// Size, CRC and RPC id stay in the clear: the id selects the secret.
	const int PAYLOAD_OFFSET = 8;
	const ushort NO_NODE = 0xFFFF;

	static uint[] m_CrcTable = MakeCrcTable();

	public static void Decrypt(ref PacketBuff packetBuff, uint secret)
	{
		AES.Transform(packetBuff.GetData(), PAYLOAD_OFFSET, packetBuff.GetSize() - PAYLOAD_OFFSET, secret);
	}

	/// <summary>
	/// Expands the payload and leaves the cursor on its first byte, where the context starts. A
	/// payload that does not decode is left empty, so the CRC check drops the packet.
	/// </summary>
	public static void Decompress(ref PacketBuff packetBuff)
	{
		byte[] data = packetBuff.GetData();
		int size = packetBuff.GetSize();
		byte[] plain;
		try
		{
			plain = HuffmanDecode(data, PAYLOAD_OFFSET, size - PAYLOAD_OFFSET);
		}
		catch (ArgumentException)
		{
			plain = new byte[0];
		}
		catch (IndexOutOfRangeException)
		{
			plain = new byte[0];
		}
		SetPayload(packetBuff, plain);
	}

	public static bool IsValidCRC(PacketBuff packetBuff)
	{
		return packetBuff.header.uCRC == Crc(packetBuff.GetData(), PAYLOAD_OFFSET, packetBuff.GetSize() - PAYLOAD_OFFSET);
	}

	/// <summary>
	/// The mirror of LocalRPCManager.OnProcess, for a packet its sender has finished: CRC over the
	/// plain payload, compress, encrypt with the RPC's secret. The size bytes follow the new length.
	/// </summary>
	public static void Seal(ref PacketBuff packetBuff)
	{
		byte[] data = packetBuff.GetData();
		int size = packetBuff.GetSize();
		packetBuff.header.uCRC = Crc(data, PAYLOAD_OFFSET, size - PAYLOAD_OFFSET);
		BitConverter.GetBytes(packetBuff.header.uCRC).CopyTo(data, PacketBuff.BUFFER_HEADER_SIZE);
		SetPayload(packetBuff, HuffmanEncode(data, PAYLOAD_OFFSET, size - PAYLOAD_OFFSET));
		uint secret = Main.gGlobal.GetSecret(packetBuff.header.RPCID);
		AES.Transform(packetBuff.GetData(), PAYLOAD_OFFSET, packetBuff.GetSize() - PAYLOAD_OFFSET, secret);
	}

	// Replaces the payload, keeps the first bytes, rewrites the size and puts the cursor on the payload.
	static void SetPayload(PacketBuff packetBuff, byte[] payload)
	{
		int size = PAYLOAD_OFFSET + payload.Length;
		if (size > ushort.MaxValue)
		{
			throw new ArgumentOutOfRangeException("packet size " + size);
		}
		byte[] frame = new byte[Math.Max(size, packetBuff.GetCapacity())];
		Array.Copy(packetBuff.GetData(), frame, PAYLOAD_OFFSET);
		payload.CopyTo(frame, PAYLOAD_OFFSET);
		BitConverter.GetBytes((ushort)size).CopyTo(frame, 0);
		packetBuff.SetData(frame, (ushort)size, (ushort)Math.Min(frame.Length, ushort.MaxValue));
		packetBuff.SetCursor(PAYLOAD_OFFSET);
	}

	static uint[] MakeCrcTable()
	{
		uint[] table = new uint[256];
		for (uint n = 0; n < 256; ++n)
		{
			uint c = n;
			for (int k = 0; k < 8; ++k)
			{
				c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
			}
			table[n] = c;
		}
		return table;
	}

	static uint Crc(byte[] data, int offset, int count)
	{
		uint c = 0xFFFFFFFFu;
		for (int i = offset; i < offset + count; ++i)
		{
			c = m_CrcTable[(c ^ data[i]) & 0xFF] ^ (c >> 8);
		}
		return c ^ 0xFFFFFFFFu;
	}

	/// <summary>
	/// Builds the Huffman tree of the given symbol counts: leaves first in symbol order, then the
	/// inner nodes, always joining the two smallest parentless nodes (the lower index on a tie), so
	/// both sides build the same tree from the same counts. The root is the last node.
	/// </summary>
	static Node[] BuildTree(List<byte> symbols, List<ushort> counts)
	{
		int leafCount = symbols.Count;
		Node[] nodes = new Node[Math.Max(1, 2 * leafCount - 1)];
		for (int i = 0; i < leafCount; ++i)
		{
			nodes[i].storeValue = symbols[i];
			nodes[i].count = counts[i];
			nodes[i].left = NO_NODE;
			nodes[i].right = NO_NODE;
			nodes[i].parent = NO_NODE;
		}
		for (int next = leafCount; next < nodes.Length; ++next)
		{
			int a = -1, b = -1;
			for (int i = 0; i < next; ++i)
			{
				if (nodes[i].parent != NO_NODE)
					continue;
				if (a < 0 || nodes[i].count < nodes[a].count)
				{
					b = a;
					a = i;
				}
				else if (b < 0 || nodes[i].count < nodes[b].count)
				{
					b = i;
				}
			}
			nodes[next].count = nodes[a].count + nodes[b].count;
			nodes[next].left = (ushort)a;
			nodes[next].right = (ushort)b;
			nodes[next].parent = NO_NODE;
			nodes[a].parent = (ushort)next;
			nodes[b].parent = (ushort)next;
		}
		return nodes;
	}

	// [u16 plain length][u8 symbols-1][symbol, u16 count]...[code bits, first bit in the low bit]
	static byte[] HuffmanEncode(byte[] data, int offset, int count)
	{
		List<byte> output = new List<byte>(BitConverter.GetBytes((ushort)count));
		if (count == 0)
			return output.ToArray();
		ushort[] freq = new ushort[256];
		for (int i = offset; i < offset + count; ++i)
			freq[data[i]]++;
		List<byte> symbols = new List<byte>();
		List<ushort> counts = new List<ushort>();
		int[] leafOf = new int[256];
		for (int s = 0; s < 256; ++s)
		{
			if (freq[s] == 0)
				continue;
			leafOf[s] = symbols.Count;
			symbols.Add((byte)s);
			counts.Add(freq[s]);
		}
		output.Add((byte)(symbols.Count - 1));
		for (int i = 0; i < symbols.Count; ++i)
		{
			output.Add(symbols[i]);
			output.AddRange(BitConverter.GetBytes(counts[i]));
		}
		Node[] nodes = BuildTree(symbols, counts);
		int bitCount = 0;
		byte current = 0;
		List<bool> path = new List<bool>();
		for (int i = offset; i < offset + count; ++i)
		{
			path.Clear();
			for (int n = leafOf[data[i]]; nodes[n].parent != NO_NODE; n = nodes[n].parent)
				path.Add(nodes[nodes[n].parent].right == n);
			for (int p = path.Count - 1; p >= 0; --p)
			{
				if (path[p])
					current |= (byte)(1 << bitCount);
				if (++bitCount == 8)
				{
					output.Add(current);
					current = 0;
					bitCount = 0;
				}
			}
		}
		if (bitCount > 0)
			output.Add(current);
		return output.ToArray();
	}

	static byte[] HuffmanDecode(byte[] data, int offset, int count)
	{
		int plainLength = BitConverter.ToUInt16(data, offset);
		if (plainLength > ushort.MaxValue - PAYLOAD_OFFSET)
			throw new ArgumentOutOfRangeException("plain length " + plainLength);
		byte[] plain = new byte[plainLength];
		if (plainLength == 0)
			return plain;
		int pos = offset + 2;
		int symbolCount = data[pos++] + 1;
		List<byte> symbols = new List<byte>();
		List<ushort> counts = new List<ushort>();
		for (int i = 0; i < symbolCount; ++i)
		{
			if (pos + 3 > offset + count)
				throw new ArgumentOutOfRangeException("symbol table ends early");
			symbols.Add(data[pos]);
			counts.Add(BitConverter.ToUInt16(data, pos + 1));
			pos += 3;
		}
		Node[] nodes = BuildTree(symbols, counts);
		int root = nodes.Length - 1;
		int bit = 0;
		for (int i = 0; i < plainLength; ++i)
		{
			int n = root;
			while (nodes[n].left != NO_NODE)
			{
				if (pos >= offset + count)
					throw new ArgumentOutOfRangeException("compressed data ends early");
				bool right = (data[pos] & (1 << bit)) != 0;
				n = right ? nodes[n].right : nodes[n].left;
				if (++bit == 8)
				{
					bit = 0;
					pos++;
				}
			}
			plain[i] = nodes[n].storeValue;
		}
		return plain;
	}
}
