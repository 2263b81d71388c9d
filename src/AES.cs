/// <summary>
/// Holds the key schedule that MiddleFilter decrypts with and SocketTCP encrypts with.
/// </summary>
public static class AES
{
	public static void KeyExpansion(byte[] key, int keyLength)
	{
		// TODO: The start: Main, the protocol, the game server stand-in, log in and register
	}
}
