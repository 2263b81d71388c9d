using System;
using System.Security.Cryptography;

/// <summary>
/// Holds the key schedule that MiddleFilter decrypts with and SocketTCP encrypts with. The cipher
/// is AES in counter mode: the same call encrypts and decrypts, and the length does not change.
/// The per-RPC secret goes into every counter block, so each RPC id has its own key stream.
/// </summary>
public static class AES
{
	static Aes m_Aes;

	/// <summary>
	/// Expands the first keyLength bits of the key that the server sent (AES-256 for 256).
	/// </summary>
	public static void KeyExpansion(byte[] key, int keyLength)
	{
		byte[] aesKey = new byte[keyLength / 8];
		Array.Copy(key, aesKey, aesKey.Length);
		Aes aes = Aes.Create();
		aes.Key = aesKey;
		m_Aes = aes;
	}

	public static void Transform(byte[] data, int offset, int count, uint secret)
	{
		byte[] counter = new byte[16 * ((count + 15) / 16)];
		for (int block = 0; block * 16 < count; ++block)
		{
			BitConverter.GetBytes(secret).CopyTo(counter, block * 16);
			BitConverter.GetBytes((ulong)block).CopyTo(counter, block * 16 + 8);
		}
		byte[] stream;
		lock (m_Aes)
		{
			stream = m_Aes.EncryptEcb(counter, PaddingMode.None);
		}
		for (int i = 0; i < count; ++i)
		{
			data[offset + i] ^= stream[i];
		}
	}
}
