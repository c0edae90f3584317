/*
 * Signs and verifies hashes through one DSA provider that the constructor builds with LoadKey, by
 * swapping fixed parameter arrays into a freshly generated 512-bit key. SignHash and VerifyHash
 * pass straight through to that provider. Dispose sets the field to null, so both calls work only
 * before Dispose.
 */
using System.Security.Cryptography;

namespace Drabetro.TaskMerlin {
    internal class DsaHashSigner : ProductLib.SignatureProviderBase {
        private DSACryptoServiceProvider provider;

        internal DsaHashSigner() {
            LoadKey();
        }

        internal override void Dispose() {
            provider = null;
            base.Dispose();
        }


        private void LoadKey() {
            byte[] y = new byte[64];

            byte[] p = new byte[64];

            byte[] q = new byte[20];

            byte[] g = new byte[64];

            DSACryptoServiceProvider dsa = new DSACryptoServiceProvider(512);
            // The exported structure is reused, so any field that is not replaced below keeps the
            // value generated for this provider.
            DSAParameters parameters = dsa.ExportParameters(baj);

            parameters.Y = y;
            parameters.P = p;
            parameters.Q = q;
            parameters.G = g;

            // The provider is stored only after the import succeeds, so an import failure leaves
            // the field unset and the constructor throws.
            dsa.ImportParameters(parameters);
            provider = dsa;
        }


        internal override byte[] SignHash(byte[] hash) {
            return provider.SignHash(hash, bai);
        }


        internal override bool VerifyHash(byte[] hash, byte[] signature) {
            return provider.VerifyHash(hash, bai, signature);
        }
    }
}
