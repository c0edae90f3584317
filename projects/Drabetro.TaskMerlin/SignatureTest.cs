/*
 * Runs a one-off signing round trip and reports it in a message box. A fixed text goes through
 * bak, and the result is hex-encoded and signed. The signature is Base64-encoded and decoded
 * again, and bal checks the decoded bytes against the text.
 */
using Drabetro.ProductLib;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Interop.Outlook;
using Drabetro.Riverview;
using Drabetro.TaskMerlin;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	internal class SignatureTest
	{
		internal SignatureTest()
		{
		}
		internal void RunSignatureCheck()
		{
			SignatureVerifier localbf = new SignatureVerifier();
			// Seventy digits, so the reported message length is 70.
			string str = "1234567890123456789012345678901234567890123456789012345678901234567890";
			byte[] byteHash = localbf.bak(str);
			// Each hex character holds 4 bits, so the message multiplies the hex length by 4; for
			// example, 40 characters give 160 bits.
			string HashHex = Conversions.ToString(StringCodec.BytesToHex(byteHash, false));
			byte[] bytSignature = localbf.SignHash(byteHash);
			string Base64String = Conversions.ToString(StringCodec.EncodeBase64(bytSignature));
			// Verifying the decoded bytes also tests the Base64 encode-decode path.
			byte[] bytSig64 = StringCodec.DecodeBase64(Base64String);
			bool blnVerified = localbf.bal(str, bytSig64);
			MessageBox.Show("Msg length: " + str.Length.ToString() + "\n" + "Msg: " + str + "\n" + "Hash length: " + Conversions.ToString(HashHex.Length) + " (" + Conversions.ToString(HashHex.Length * 4) + " bits)" + "\n" + "Hash: " + HashHex + "\n" + "Signature length: " + Conversions.ToString(bytSignature.Length) + " (" + Conversions.ToString(bytSignature.Length * 8) + " bits)" + "\n" + "Signature: " + Conversions.ToString(StringCodec.BytesToHex(bytSignature, false)) + "\n" + "Base64 length: " + Conversions.ToString(Base64String.Length) + "\n" + "Base64: " + Conversions.ToString(Base64String) + "\n" + "Verified = " + blnVerified.ToString());
		}
	}
}
