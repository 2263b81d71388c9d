using Dradenia.Network;

/// <summary>
/// The filter between the socket and the RPC layer: decryption, Huffman decompression and the
/// CRC check of every incoming packet except the key packet. Runs on the decode thread.
/// </summary>
public static class MiddleFilter
{
	public static void Decrypt(ref PacketBuff packetBuff, uint secret)
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public static void Decompress(ref PacketBuff packetBuff)
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}

	public static bool IsValidCRC(PacketBuff packetBuff)
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
		return true;
	}
}
