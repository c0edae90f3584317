/*
 * Supplies the RSA operations behind the base signature provider. The constructor builds a 512-bit
 * provider and overwrites its modulus and exponent with fixed bytes. SignHash and VerifyHash then
 * hand hashes to that provider. VerifyMessage wraps a one-off instance around the base bal check
 * and disposes it afterwards.
 */
using System.Security.Cryptography;

namespace Drabetro.TaskMerlin
{
    internal class SignatureVerifier : Drabetro.ProductLib.SignatureProviderBase
    {
        private RSACryptoServiceProvider rsa;                //< For manipulation of the registrationKey


        internal SignatureVerifier()
        {
            InitializeKey();
        }

        internal override void Dispose()
        {
            // After this, SignHash and VerifyHash would throw because rsa is null.
            rsa = null;
            base.Dispose();
        }

        private void InitializeKey()
        {
            // The modulus array is 64 bytes, matching the 512-bit key size chosen below.
            byte[] Modulus = new byte[64]; // public key modulus placeholder
            byte[] Exponent = { 0, 1, 0, 1 };
            RSACryptoServiceProvider rsaAlg = new RSACryptoServiceProvider(512);
            RSAParameters RSAKeyInfo = rsaAlg.ExportParameters(baj);
            RSAKeyInfo.Modulus = Modulus;
            RSAKeyInfo.Exponent = Exponent;
            rsaAlg.ImportParameters(RSAKeyInfo);
            rsa = rsaAlg;
        }

        internal override byte[] SignHash(byte[] hash)
        {
            return rsa.SignHash(hash, bai);
        }
        internal override bool VerifyHash(byte[] msg, byte[] signature)
        {
            return rsa.VerifyHash(msg, bai, signature);
        }

        internal static bool VerifyMessage(string keyBlockName, byte[] keyBlock)
        {
            SignatureVerifier apkc = new SignatureVerifier();
            bool ret = apkc.bal(keyBlockName, keyBlock);
            apkc.Dispose();
            return ret;
        }


    }
}
