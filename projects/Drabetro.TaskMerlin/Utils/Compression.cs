using System;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Summary description for Compression.
	/// </summary>
	public class Compression
	{
		public Compression()
		{
		}
		
		/// <summary>
		/// Compress a string, and return the result as a Base64 string
		/// </summary>
		/// <param name="inText"></param>
		/// <returns></returns>
		static public string Compress(string inText)
		{
			// A null string becomes an empty byte array, so Compress(null) decompresses to an
			// empty string, as Compress(string.Empty) does.
			byte[] myInByteArray = ConvertToArray(inText);

			MemoryStream myRawOutput = new MemoryStream(myInByteArray);
			MemoryStream myCompOutput = Compress(myRawOutput);

			byte[] myCompOutputArray = myCompOutput.ToArray();

			string myResult = Convert.ToBase64String(myCompOutputArray);
			return myResult;
		}

		/// <summary>
		/// Decompress a byteArray and convert to string
		/// </summary>
		/// <param name="inText"></param>
		/// <returns></returns>
		static public string Decompress(string inText)
		{
			// Unlike Compress, a null or non-Base64 string throws here rather than giving an empty
			// result.
			byte[] myCompInput = Convert.FromBase64String(inText);

			MemoryStream myCompInputStream = new MemoryStream(myCompInput);
			MemoryStream myRawOutput = Decompress(myCompInputStream);

			byte[] myRawOutputArray = myRawOutput.ToArray();

			string myResult = ConvertToString(myRawOutputArray);
			return myResult;
		}

		/// <summary>Compresses a MemoryStream.</summary>
		/// <param name="inRaw"></param>
		/// <returns></returns>
		static private MemoryStream Compress(MemoryStream inRaw)
		{
			MemoryStream compOutput = new MemoryStream();

			// Deflate el stream
			DeflateStream Zip = new DeflateStream(compOutput, CompressionMode.Compress);

			byte[] writeData = new Byte[1000];
			// Copies in 1000-byte chunks until Read returns 0 at the end of the input.
			int size = inRaw.Read(writeData, 0, 1000);
			while (size > 0) 
			{
				Zip.Write(writeData, 0, size);
				size = inRaw.Read(writeData, 0, 1000);
			}
			// Closing writes the final deflate block and also closes compOutput; the caller only
			// uses ToArray, which still works on a closed MemoryStream.
			Zip.Close();
			return compOutput;
		}
		
		/// <summary>Decompress a MemoryStream</summary>
		/// <param name="inCompr"></param>
		/// <returns></returns>
		static private MemoryStream Decompress(MemoryStream inCompr)
		{
			DeflateStream Zip = new DeflateStream(inCompr, CompressionMode.Decompress);

			MemoryStream RawOutput = new MemoryStream();
			byte[] writeData = new Byte[1000];
			int readSize = Zip.Read(writeData, 0, 1000);
			while (readSize > 0) 
			{
				RawOutput.Write(writeData, 0, readSize);
				readSize = Zip.Read(writeData, 0, 1000);
			}
			Zip.Close();
			return RawOutput;
		}

		static private string ConvertToString(byte[] data) 
		{
			if (data == null)
			{
				return string.Empty;
			}

			// Text that starts with the UTF-8 preamble was written as UTF-8; older text was written
			// in the OEM code page and reads as before.
			byte[] preamble = Encoding.UTF8.GetPreamble();
			if (data.Length >= preamble.Length && data[0] == preamble[0] && data[1] == preamble[1] && data[2] == preamble[2])
			{
				return Encoding.UTF8.GetString(data, preamble.Length, data.Length - preamble.Length);
			}
			return bif.GetString(data, 0, data.Length);
		}

		static private byte[] ConvertToArray(string str) 
		{
			if (str == null)
			{
				return new byte[0];
			}

			// UTF-8 behind its preamble, so every character round-trips under any culture.
			byte[] preamble = Encoding.UTF8.GetPreamble();
			byte[] text = Encoding.UTF8.GetBytes(str);
			byte[] data = new byte[preamble.Length + text.Length];
			preamble.CopyTo(data, 0);
			text.CopyTo(data, preamble.Length);
			return data;
		}

		static private Encoding bif
		{
			get
			{
				// Text stored without the UTF-8 preamble was encoded with the current culture's OEM
				// code page, so it must be decompressed under the same code page to come back
				// unchanged.
				return Encoding.GetEncoding(System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.OEMCodePage);
			}
		}
	}
}
