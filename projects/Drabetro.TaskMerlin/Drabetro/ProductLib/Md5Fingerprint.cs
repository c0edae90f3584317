/*
 * Computes an MD5 digest by hand. FingerPrint pads Value's ASCII bytes into 64-byte blocks, runs
 * four rounds of 16 steps on each block into a four-word state, and writes that state out as 32
 * upper-case hex characters.
 */
using System;
using System.Text;

namespace Drabetro.ProductLib
{
	/// <summary>
	/// MD5 written out (RFC 1321), for where the framework's MD5 provider is not allowed:
	/// FingerPrint is the upper-case hex digest of Value's ASCII bytes.
	/// </summary>
	internal class Md5Fingerprint
	{
		/// <summary>
		/// These are the rotate amounts, four for each round of 16 steps; S[(i / 16) * 4 + i % 4]
		/// picks the one for step i.
		/// </summary>
		private static readonly int[] S = { 7, 12, 17, 22, 5, 9, 14, 20, 4, 11, 16, 23, 6, 10, 15, 21 };
		internal string Value = string.Empty;

		internal string FingerPrint
		{
			get
			{
				byte[] msg = Encoding.ASCII.GetBytes(Value);
				// Each block needs room for the message, the 0x80 byte and the 8-byte bit length,
				// so 55 bytes fit in one block and 56 bytes need two.
				int blocks = (msg.Length + 8) / 64 + 1;
				byte[] data = new byte[blocks * 64];
				Array.Copy(msg, data, msg.Length);
				data[msg.Length] = 0x80;
				BitConverter.GetBytes((long)msg.Length * 8).CopyTo(data, data.Length - 8);
				uint[] h = { 0x67452301, 0xefcdab89, 0x98badcfe, 0x10325476 };
				for (int b = 0; b < blocks; b++)
				{
					uint a = h[0], bb = h[1], c = h[2], d = h[3];
					for (int i = 0; i < 64; i++)
					{
						uint f;
						int g;
						if (i < 16) { f = (bb & c) | (~bb & d); g = i; }
						else if (i < 32) { f = (d & bb) | (~d & c); g = (5 * i + 1) % 16; }
						else if (i < 48) { f = bb ^ c ^ d; g = (3 * i + 5) % 16; }
						else { f = c ^ (bb | ~d); g = (7 * i) % 16; }
						// The step constant is computed from the sine of i + 1 on every step
						// rather than read from a table.
						uint k = (uint)(long)Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
						uint sum = a + f + k + BitConverter.ToUInt32(data, b * 64 + g * 4);
						int s = S[(i / 16) * 4 + i % 4];
						a = d; d = c; c = bb;
						bb = bb + ((sum << s) | (sum >> (32 - s)));
					}
					h[0] += a; h[1] += bb; h[2] += c; h[3] += d;
				}
				StringBuilder hex = new StringBuilder();
				foreach (uint word in h)
					foreach (byte x in BitConverter.GetBytes(word)) hex.Append(x.ToString("X2"));
				return hex.ToString();
			}
		}
	}
}
