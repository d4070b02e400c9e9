using System;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.Security;

namespace Intuit.Dalvevik.Wte.Kernel.Logic
{
    /// <summary>
    /// Defines a security service that encrypts and decrypts data
    /// with a given cryptography context.
    /// </summary>
    public class SecurityService : ISecurityService
    {

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityService"/> class.
        /// </summary>
        public SecurityService() : base()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Encrypts the data with the given cryptography context.
        /// </summary>
        /// <param name="input">Data to be encrypted.</param>
        /// <param name="cryptoInfo">Cryptography information.</param>
        /// <exception cref="ArgumentNullException">Invalid function parameter value(s)</exception>
        /// <exception cref="InvalidOperationException">Operation not valid in the current state.</exception>
        /// <returns>Encrypted data.</returns>
        public byte[] Encrypt(byte[] input, CryptoContext cryptoInfo)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            if (cryptoInfo == null)
            {
                throw new ArgumentNullException("cryptoInfo");
            }
            try
            {
                using (MemoryStream outputStream = new MemoryStream())
                {
                    // Write mode pushes ciphertext into the memory stream as input is written
                    // through the transform.
                    using (CryptoStream cryptoStream = new CryptoStream(outputStream,
                        cryptoInfo.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(input, 0, input.Length);
                        // Flushing the final block pads and emits the last partial block; reading
                        // the buffer before this would lose the tail of the ciphertext.
                        cryptoStream.FlushFinalBlock();
                        // The array is taken inside the using block, after the final flush but
                        // before the crypto stream is disposed.
                        return outputStream.ToArray();
                    }
                }
            }
            catch (CryptographicException ce)
            {
                // Cryptographic and access failures are logged, then rethrown with the original
                // stack intact; other exception types pass through unlogged.
                Logger.Log(ce);
                throw;
            }
            catch (UnauthorizedAccessException ue)
            {
                Logger.Log(ue);
                throw;
            }
        }

        /// <summary>
        /// Decrypts the data with the given cryptography context.
        /// </summary>
        /// <param name="input">Data to be decrypted.</param>
        /// <param name="cryptoInfo">Cryptography information.</param>
        /// <exception cref="ArgumentNullException">Invalid function parameter value(s)</exception>
        /// <exception cref="InvalidOperationException">Operation not valid in the current state.</exception>
        /// <returns>Decrypted text.</returns>
        public byte[] Decrypt(byte[] input, CryptoContext cryptoInfo)
        {
            if (cryptoInfo == null)
            {
                throw new ArgumentNullException("cryptoInfo");
            }
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }
            try
            {
                using (MemoryStream outputStream = new MemoryStream())
                {
                    // The decryptor consumes ciphertext written into it and emits plaintext into
                    // the memory stream.
                    using (CryptoStream cryptoStream = new CryptoStream(outputStream,
                        cryptoInfo.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        // No explicit flush here: disposing the crypto stream at the end of this
                        // block flushes the final block and strips padding, which is where
                        // malformed or wrong-key input raises a CryptographicException.
                        cryptoStream.Write(input, 0, input.Length);
                    }
                    // Read after the crypto stream is disposed so the last block is included; a
                    // memory stream still allows ToArray once closed.
                    return outputStream.ToArray();
                }
            }
            catch (CryptographicException ce)
            {
                Logger.Log(ce);
                throw;
            }
            catch (UnauthorizedAccessException ue)
            {
                Logger.Log(ue);
                throw;
            }
        }

        /// <summary>
        /// Encrypts the data with the given cryptography context.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Callers should make no assumptions about the properties of the stream to
        /// ensure that they can perform the operation.
        /// </para>
        /// </remarks>
        /// <param name="inStream">Data to be encrypted.</param>
        /// <param name="cryptoInfo">Cryptography information.</param>
        /// <exception cref="ArgumentNullException">Invalid function parameter value(s)</exception>
        /// <returns>Encrypted data.</returns>
        public byte[] Encrypt(MemoryStream inStream, CryptoContext cryptoInfo)
        {
            if (inStream == null)
            {
                throw new ArgumentNullException("inStream");
            }
            // ToArray copies the whole stream contents regardless of the current position, so the
            // caller's position and length settings do not limit what is processed.
            byte[] buffer = inStream.ToArray();
            // A null context is still rejected by the byte-array overload, after the stream has
            // been copied.
            return Encrypt(buffer, cryptoInfo);
        }

        /// <summary>
        /// Decrypts the data with the given cryptography context.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Callers should make no assumptions about the properties of the stream to
        /// ensure that they can perform the operation.
        /// </para>
        /// </remarks>
        /// <param name="inStream">Data to be decrypted.</param>
        /// <param name="cryptoInfo">Cryptography information.</param>
        /// <exception cref="ArgumentNullException">Invalid function parameter value(s)</exception>
        /// <returns>Decrypted text.</returns>
        public byte[] Decrypt(MemoryStream inStream, CryptoContext cryptoInfo)
        {
            if (inStream == null)
            {
                throw new ArgumentNullException("inStream");
            }
            // The whole stream is copied from the start, whatever position the caller left it at.
            byte[] buffer = inStream.ToArray();
            return Decrypt(buffer, cryptoInfo);
        }

        #endregion
    }
}
