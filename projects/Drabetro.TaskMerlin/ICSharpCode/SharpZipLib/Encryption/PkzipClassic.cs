using System;
using System.Security;
using System.Security.Cryptography;

namespace ICSharpCode.SharpZipLib.Encryption
{
	/// <summary>
	/// This class implements the PKZIP encryption algorithm.
	/// </summary>
	public abstract class PkzipClassic : SymmetricAlgorithm
	{
		/// <summary>
		/// Generates new encryption keys using Pkzip algorithm
		/// </summary>
		/// <param name="seed">The input seed used to generate keys</param>
		public static byte[] GenerateKeys(byte[] seed)
		{
			// The seed must hold at least one byte.
			if ( seed == null ) {
				throw new ArgumentNullException("seed");
			}

			if ( seed.Length == 0 ) {
				throw new ArgumentException("Length is zero", "seed");
			}

			// Fixed starting keys, stirred by each seed byte just as UpdateKeys does.
			uint[] newKeys = new uint[] { 0x12345678, 0x23456789, 0x34567890 };

			for (int i = 0; i < seed.Length; ++i) {
				newKeys[0] = Checksums.Crc32.ComputeCrc32(newKeys[0], seed[i]);
				newKeys[1] = newKeys[1] + (byte)newKeys[0];
				// Relies on unchecked arithmetic wrapping modulo 2^32; a checked build would throw
				// OverflowException here.
				newKeys[1] = newKeys[1] * 134775813 + 1;
				newKeys[2] = Checksums.Crc32.ComputeCrc32(newKeys[2], (byte)(newKeys[1] >> 24));
			}

			byte[] result = new byte[12];
			// Output is the three keys, low byte first: a key of 0x11223344 is written as 44 33 22
			// 11. InitializeKeys reads the same layout back.
			result[0] = (byte)(newKeys[0] & 0xff);
			result[1] = (byte)((newKeys[0] >> 8) & 0xff);
			result[2] = (byte)((newKeys[0] >> 16) & 0xff);
			result[3] = (byte)((newKeys[0] >> 24) & 0xff);
			result[4] = (byte)(newKeys[1] & 0xff);
			result[5] = (byte)((newKeys[1] >> 8) & 0xff);
			result[6] = (byte)((newKeys[1] >> 16) & 0xff);
			result[7] = (byte)((newKeys[1] >> 24) & 0xff);
			result[8] = (byte)(newKeys[2] & 0xff);
			result[9] = (byte)((newKeys[2] >> 8) & 0xff);
			result[10] = (byte)((newKeys[2] >> 16) & 0xff);
			result[11] = (byte)((newKeys[2] >> 24) & 0xff);

			return result;
		}
	}

	internal class PkzipKeyState
	{
		/// <summary>
		/// Null until InitializeKeys runs, so the other members need it called first.
		/// </summary>
		private uint[] keys;
		
		/// <summary>
		/// Get byte of cipher text to combine with stream.
		/// </summary>
		protected byte DecryptByte()
		{
			// temp is at most 0xFFFF, so the product fits in a uint; the result is bits 8 to 15.
			uint temp = ((uint)(keys[2] & 0xffff) | 2);
			return (byte)((temp * (temp ^ 1)) >> 8);
		}
		
		/// <summary>
		/// Set the key schedule for encrypting/decrypting.
		/// </summary>
		/// <param name="keyData">Data from which to create keys</param>
		protected void InitializeKeys(byte[] keyData)
		{
			if (keyData == null) {
				throw new ArgumentNullException("keyData");
			}
			
			// Only the 12-byte layout made by GenerateKeys is accepted.
			if (keyData.Length != 12) {
				throw new InvalidOperationException("Key length is not valid");
			}
			
			keys = new uint[3];
			keys[0] = (uint)((keyData[3] << 24) | (keyData[2] << 16) | (keyData[1] << 8) | keyData[0]);
			keys[1] =  (uint)((keyData[7] << 24) | (keyData[6] << 16) | (keyData[5] << 8) | keyData[4]);
			keys[2] =  (uint)((keyData[11] << 24) | (keyData[10] << 16) | (keyData[9] << 8) | keyData[8]);
		}
		
		/// <summary>
		/// Update encryption keys
		/// </summary>		
		protected void UpdateKeys(byte ch)
		{
			keys[0] = Checksums.Crc32.ComputeCrc32(keys[0], ch);
			keys[1] = keys[1] + (byte)keys[0];
			keys[1] = keys[1] * 134775813 + 1;
			keys[2] = Checksums.Crc32.ComputeCrc32(keys[2], (byte)(keys[1] >> 24));
		}

		protected void Reset()
		{
			keys[0]=0;
			keys[1]=0;
			keys[2]=0;
		}


	}
	
}
