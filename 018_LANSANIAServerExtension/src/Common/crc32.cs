using System;
using System.Text;

namespace LANSANIA.Adapter.Data.Common
{
	/// <summary>
	/// CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320) of a string's UTF-8 bytes, as used by the sync log
	/// to tell whether a document changed.
	/// </summary>
	public class crc32
	{
		private uint[] table;

		public crc32()
		{
			table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
				{
					c = ((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1);
				}
				table[i] = c;
			}
		}

		public long CRC(string text)
		{
			uint c = 0xFFFFFFFF;
			foreach (byte b in Encoding.UTF8.GetBytes(text))
			{
				c = table[(c ^ b) & 0xFF] ^ (c >> 8);
			}
			return (long)(c ^ 0xFFFFFFFF);
		}
	}
}
