// Stand-in for Unity's TextAsset: a text resource's bytes and text.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] m_Bytes;

		internal TextAsset(string name, byte[] data)
		{
			this.name = name;
			m_Bytes = data;
		}

		public byte[] bytes { get { return m_Bytes; } }

		public string text
		{
			get
			{
				// drop a UTF-8 byte order mark as Unity does
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}
	}
}
