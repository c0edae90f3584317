using System.Security.Cryptography;
using System.Text;

namespace Drabetro.ProductLib
{
	/// <summary>
	/// Base of the signature providers: a key block is verified as the SHA-1 signature of a text
	/// under the provider's public key.
	/// </summary>
	internal abstract class SignatureProviderBase
	{
		/// <summary>Export the public parameters only</summary>
		protected const bool baj = false;
		/// <summary>The hash the signatures are made over</summary>
		protected static readonly string bai = CryptoConfig.MapNameToOID("SHA1");

		internal abstract byte[] SignHash(byte[] hash);

		internal abstract bool VerifyHash(byte[] hash, byte[] signature);

		internal virtual void Dispose()
		{
		}

		/// <summary>
		/// True when signature is a valid signature of the text; a malformed one is not.
		/// </summary>
		internal bool Verify(string text, byte[] signature)
		{
			try
			{
				return VerifyHash(bak(text), signature);
			}
			catch (CryptographicException)
			{
				return false;
			}
		}

		/// <summary>The hash that is signed and verified for a text.</summary>
		internal byte[] bak(string text)
		{
			return new SHA1CryptoServiceProvider().ComputeHash(Encoding.ASCII.GetBytes(text));
		}

		internal bool bal(string text, byte[] signature)
		{
			return Verify(text, signature);
		}
	}
}
