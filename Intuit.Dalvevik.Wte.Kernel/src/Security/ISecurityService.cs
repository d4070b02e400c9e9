using System.IO;

namespace Intuit.Dalvevik.Wte.Kernel.Security
{
    /// <summary>
    /// Encrypts and decrypts data with a cryptography context.
    /// </summary>
    public interface ISecurityService
    {
        byte[] Encrypt(byte[] input, CryptoContext cryptoInfo);

        byte[] Decrypt(byte[] input, CryptoContext cryptoInfo);

        byte[] Encrypt(MemoryStream inStream, CryptoContext cryptoInfo);

        byte[] Decrypt(MemoryStream inStream, CryptoContext cryptoInfo);
    }
}
