using System;
using System.Text;
using System.Security.Cryptography;
using System.Globalization;

namespace Drabetro.ProductLib
{
    /// <summary>
    /// Ad Hoc Security
    /// </summary>
    internal class StringCodec
    {
        /// <summary>
        /// Rotate maps each hex digit forward by this many places modulo 16, so applying
        /// ShiftForward twice gives back the input in upper case.
        /// </summary>
        private static int RotationOffset = 8;
        private static int NotFound = -1;
        private static int Zero = 0;
        private static int HexPairLength = 2;
        private static int HexBase = 16;
        private static string UpperHexFormat = "X2";
        private static string LowerHexFormat = "x2";
        private static string HexDigits = "0123456789ABCDEF";
        private static string TranslationFailedMessage = "Translation failed";
        private static string InvalidHexMessage = "Invalid hexadecimal string";

        #region Public helpers

        /// <summary>
        /// Converts a string to upper case using the invariant culture
        /// </summary>
        /// <param name="msg">The string to convert</param>
        internal static string ToUpper(string msg)
        {
            // The invariant culture keeps the result the same whatever the current culture is, for
            // example 'i' always becomes 'I'.
            return msg.ToUpper(CultureInfo.InvariantCulture);
        }

		/// <summary>
		/// Translates a byte[] to a string of hexadecimal characters
		/// </summary>
		/// <param name="bytes">The byte array to translate</param>
		/// <param name="capitalize">Whether to capitalize the output</param>
		internal static string BytesToHex(byte[] bytes, bool capitalize)
		{
			string result = string.Empty;
			// Each byte yields exactly two characters, so {0x0A, 0xFF} gives "0aff" or "0AFF", and
			// an empty array gives an empty string.
			for (int i = Zero; i < bytes.Length; i++) 
				result += bytes[i].ToString(capitalize ? UpperHexFormat : LowerHexFormat);
			return result;
		}

		/// <summary>
		/// Encodes a byte array into a base64 string
		/// </summary>
		/// <param name="bytes">a byte array to convert</param>
		internal static string EncodeBase64(byte[] bytes)
		{
			return Convert.ToBase64String(bytes);
		}

		/// <summary>
		/// Converts a hexadecimal string into a byte array.
		/// (There has got to be an easier way to do this)
		/// </summary>
		/// <param name="base64String">a hexadecimal string</param>
		internal static byte[] HexToBytes(string base64String)
		{
			// Each byte needs a full pair of digits, so a string of odd length is rejected before
			// any parsing.
			if (base64String.Length % HexPairLength != Zero)
				throw new Exception(InvalidHexMessage);

			byte[] retval = new byte[base64String.Length / HexPairLength];
			for (int i = Zero; i < retval.Length; i++)
				retval[i] = Convert.ToByte(base64String.Substring(i * HexPairLength, HexPairLength), HexBase);
			return retval;
		}

		/// <summary>
		/// Convert a base64 encoded string into a byte array
		/// </summary>
		/// <param name="base64String">a base64 encoded string</param>
		internal static byte[] DecodeBase64(string base64String)
		{
			return Convert.FromBase64String(base64String);
		}

		/// <summary>
		/// Converts a base64 encoded string into a hexadecimal string
		/// </summary>
		internal static string Base64ToHex(string encodedString, bool capitalize)
		{
			byte[] bytes = Convert.FromBase64String(encodedString);
			return BytesToHex(bytes, capitalize);
		}

		/// <summary>
		/// Converts a hexadecimal string into a base64 encoded string.
		/// (There has got to be an easier way to do this)
		/// </summary>
		/// <param name="hexStr">a hexadecimal string</param>
		internal static string NormalizeHex(string hexStr)
		{
			// For example, "0AFF" becomes the bytes {0x0A, 0xFF} and then "Cv8=".
			byte[] bytes = HexToBytes(hexStr);
			return Convert.ToBase64String(bytes);
		}
        #endregion

        #region Hashes

        /// <summary>
        /// wrapper for the SHA1 hash method
        /// </summary>
        /// <param name="textToHash"></param>
        public static string Hash(string textToHash)
        {
            return ComputeSha1Hex(textToHash);
        }

        /// <summary>
        /// Calculates a 32-character MD5 hash of a provided string.
        /// Tries the framework MD5 first, if it fails switches to an 
        /// alternative MD5 calculation.
        /// </summary>
        internal static string ComputeMd5Hex(string msg)
        {
            byte[] messageBytes;
            HashAlgorithm md5;
            byte[] bytes;

            try
            {
                // ASCII encoding turns every character outside ASCII into '?', so such strings can
                // hash the same.
                messageBytes = Encoding.ASCII.GetBytes(msg);
                // This constructor throws InvalidOperationException where FIPS-compliant
                // algorithms are enforced, and the fallback covers that case.
                md5 = new MD5CryptoServiceProvider();
                bytes = md5.ComputeHash(messageBytes);
                return BytesToHex(bytes, true);
            }
            catch (InvalidOperationException)
            {
                // GetProvider turns this result into key bytes, so the fallback result must also
                // decode as 32 hex digits.
                Md5Fingerprint alt = new Md5Fingerprint();
                alt.Value = msg;
                return alt.FingerPrint;
            }
        }

        /// <summary>
        /// Calculates a 40-character SHA1 hash of a provided string
        /// </summary>
        internal static string ComputeSha1Hex(string msg)
        {
            // The result is 20 bytes, which gives 40 upper-case hex characters.
            byte[] messageBytes = Encoding.ASCII.GetBytes(msg);
            HashAlgorithm sha = new SHA1CryptoServiceProvider();
            byte[] bytes = sha.ComputeHash(messageBytes);
            return BytesToHex(bytes, true);
        }

        #endregion

        #region Rotation
        /// <summary>
        /// Lame substitution cypher.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private static string Rotate(string msg, int start)
        {
            string result = string.Empty;
            for(int i = Zero; i < msg.Length; i++)
            {
                // Input must consist only of hex digits, in either case, and any other character
                // throws.
                int subst = HexDigits.IndexOf(Char.ToUpper(msg[i], CultureInfo.InvariantCulture));
                if (subst == NotFound) throw new Exception(TranslationFailedMessage);
                // With a start of 8, "0A" becomes "82", since 10 + 8 = 18 and 18 % 16 = 2.
                result += HexDigits[ (subst + start) % HexBase ];
            }
            return result;
        }
        /// <summary>
        /// Lame substitution cypher
        /// </summary>
        /// <param name="msg"></param>
        internal static string ShiftForward(string msg)
        {
            return Rotate(msg, RotationOffset);
        }
        #endregion

        #region TripleDES Helpers

        /// <summary>
        /// Returns the crypto provider to be used to encrypt and decrypt the string
        /// </summary>
        /// <returns>TripleDESCryptoserviceProvider</returns>
		private static TripleDESCryptoServiceProvider GetProvider()
		{
			TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();

            // 32 hex characters decode to a 16-byte key, a length that TripleDES accepts.
            string md5key = ComputeMd5Hex("ENCRYPTION_KEY_PLACEHOLDER");

            provider.Key = HexToBytes(md5key);
            provider.Mode = System.Security.Cryptography.CipherMode.ECB;
			return provider;
		}
		
        /// <summary>
        /// Returns a 16byte crypto provider
        /// </summary>
        private static TripleDESCryptoServiceProvider GetProvider128()
        {
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();

            // The 40-character SHA1 hex is cut to 32 so that the key is 16 bytes, as in
            // GetProvider.
            string md5key = ComputeSha1Hex("ENCRYPTION_KEY_PLACEHOLDER").Substring(0, 32);

            provider.Key = HexToBytes(md5key);
            provider.Mode = System.Security.Cryptography.CipherMode.CBC;
            // 16 hex characters give 8 bytes, the TripleDES block size, so the IV is the first 8
            // bytes of the key.
            provider.IV = HexToBytes(md5key.Substring(0, 16));
            return provider;
        }

        /// <summary>
        /// Encrypts a string and encodes the result as a base64 string
        /// </summary>
        /// <param name="s">the string to encrypt</param>
        /// <param name="L32">use the CBC provider</param>
        private static string Encrypt2(string s, bool L32)
        {
            byte[] arr = Encoding.ASCII.GetBytes(s);
            // TransformFinalBlock pads the data, so the ciphertext is always a whole number of
            // 8-byte blocks.
            if (L32) return Convert.ToBase64String(GetProvider128().CreateEncryptor().TransformFinalBlock(arr, Zero, arr.Length));
            return Convert.ToBase64String(GetProvider().CreateEncryptor().TransformFinalBlock(arr, Zero, arr.Length));
        }

        /// <summary>
        /// performs the inverse of the Encrypt command.
        /// </summary>
        /// <param name="enc"></param>
        /// <param name="L32">same thing...</param>
        private static string Decrypt2(string enc, bool L32)
        {
            byte[] arr = Convert.FromBase64String(enc);
            // Text must be decrypted with the same L32 value it was encrypted with. The other
            // provider fails on the padding or returns wrong text.
            if (L32) return Encoding.ASCII.GetString(GetProvider128().CreateDecryptor().TransformFinalBlock(arr, Zero, arr.Length));
            return Encoding.ASCII.GetString(GetProvider().CreateDecryptor().TransformFinalBlock(arr, Zero, arr.Length));
        }
		#endregion

		#region Ciphers

		/// <summary>
		/// Encrypts a password string without storing the password... a lock.
		/// </summary>
		/// <param name="value">a password to encrypt</param>
		internal static string EncryptWithCbc(string value)
		{
		    return Encrypt2(value, true);
		}

		/// <summary>
		/// Converts an encrypted string back into it's readable form.
		/// </summary>
		/// <param name="value">an encrypted password to decrypt</param>
		internal static string DecryptWithCbc(string value)
		{
            return Decrypt2(value, true);
		}

        /// <summary>
        /// Encrypts a password string without storing the password... a lock.
        /// </summary>
        /// <param name="value">a password to encrypt</param>
        internal static string EncryptWithEcb(string value)
        {
            return Encrypt2(value, false);
        }

        /// <summary>
        /// Converts an encrypted string back into it's readable form.
        /// </summary>
        /// <param name="value">an encrypted password to decrypt</param>
        internal static string DecryptWithEcb(string value)
        {
            return Decrypt2(value, false);
        }

		/// <summary>
		/// Encodes a string into a base64 encoded string.
		/// </summary>
		/// <param name="s">Anything to encode</param>
		internal static string ToBase64String(string s)
		{
            try
            {
                byte[] arr = System.Text.Encoding.ASCII.GetBytes(s);
                return System.Convert.ToBase64String(arr);
            }
            catch
            {
                // Any failure, including null input, returns an empty string, so callers cannot
                // tell a failure apart from empty input.
                return string.Empty;
            }
		}

		/// <summary>
		/// Decodes a base64 encoded string
		/// </summary>
		/// <param name="s">A base64 encoded string</param>
		internal static string FromBase64String(string s)
		{
            try
            {
                byte[] arr = System.Convert.FromBase64String(s);
                return System.Text.Encoding.ASCII.GetString(arr);
            }
            catch
            {
                // Invalid base64 also gives an empty string rather than an exception.
                return string.Empty;
            }
		}
		#endregion

        internal static byte[] ConcatBytes(byte[] first, byte[] second)
        {
            // This builds a new array and leaves both inputs unchanged.
            System.Collections.Generic.List<byte> L = new System.Collections.Generic.List<byte>(first);
            L.AddRange(second);
            return L.ToArray();
        }

        internal static void SplitBytes(byte[] all, out byte[] first, out byte[] second, int splitAt)
        {
            // splitAt must lie between 0 and all.Length, otherwise this throws. A length of 10
            // with splitAt 4 gives parts of 4 and 6 bytes.
            first = new byte[splitAt];
            second = new byte[all.Length - splitAt];
            Array.Copy(all, 0, first, 0, splitAt);
            Array.Copy(all, splitAt, second, 0, all.Length - splitAt);
        }
    }
}
