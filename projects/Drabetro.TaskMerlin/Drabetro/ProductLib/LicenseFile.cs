using System;
using System.IO;

namespace Drabetro.ProductLib
{
	/// <summary>
	/// The fingerprint (Cr, MD5 hex) of a text, or of a file's contents.
	/// </summary>
	internal class LicenseFile : IDisposable
	{
		internal string Cr;

		internal LicenseFile(string source, bool isText)
		{
			Cr = StringCodec.ComputeMd5Hex(isText ? source : File.ReadAllText(source));
		}

		public void Dispose()
		{
			Cr = null;
		}
	}
}
