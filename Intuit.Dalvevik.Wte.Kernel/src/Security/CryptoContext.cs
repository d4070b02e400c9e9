using System;
using System.Security.Cryptography;

namespace Intuit.Dalvevik.Wte.Kernel.Security
{
    /// <summary>
    /// The key and initialization vector data is encrypted with (AES). Data encrypted with a
    /// context decrypts only with a context of the same key and vector.
    /// </summary>
    [Serializable]
    public class CryptoContext
    {
        private byte[] myKey;
        private byte[] myIV;

        /// <param name="key">The AES key: 16, 24 or 32 bytes.</param>
        /// <param name="iv">The initialization vector: 16 bytes.</param>
        public CryptoContext(byte[] key, byte[] iv)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
            if (iv == null)
            {
                throw new ArgumentNullException("iv");
            }
            myKey = (byte[])key.Clone();
            myIV = (byte[])iv.Clone();
        }

        public ICryptoTransform CreateEncryptor()
        {
            using (Rijndael algorithm = Rijndael.Create())
            {
                return algorithm.CreateEncryptor(myKey, myIV);
            }
        }

        public ICryptoTransform CreateDecryptor()
        {
            using (Rijndael algorithm = Rijndael.Create())
            {
                return algorithm.CreateDecryptor(myKey, myIV);
            }
        }
    }
}
