/*
 * Supplies the platform parts of a password-derived key: an 8-byte salt from a cryptographic
 * random generator, and a PBKDF2 key from Rfc2898DeriveBytes whose hash comes from the PRF name.
 */
using Intuit.Jalrato.Foundations.Portability.Security;
using System.Security.Cryptography;
using System.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Security
{
   /// <summary>
   /// Platform specific implementation of password derived key.
   /// </summary>
   public class SpcfPasswordDerivedKeyImpl : SpcfPasswordDerivedKey
   {
      /// <exclude/>
      protected override byte[] GenerateSalt()
      {
         var prng = new RNGCryptoServiceProvider();
         var salt = new byte[8];
         prng.GetBytes(salt);
         return salt;
      }

      /// <exclude/>
      protected override byte[] GenerateKey(string password, byte[] salt, int iterationCount, int keySize, string prf)
      {
         var keyGen = new Rfc2898DeriveBytes(password, salt, iterationCount, GetHashAlgorithmName(prf));
         // keySize is in bits, so 256 gives 32 bytes; the integer division drops any leftover
         // bits.
         var key = keyGen.GetBytes(keySize / 8);
         return key;
      }

      private static HashAlgorithmName GetHashAlgorithmName(string prf)
      {
         // "HmacSHA-256" becomes "HMACSHA256" and picks SHA256; a null or unmatched name falls
         // back to SHA1.
         var name = (prf ?? string.Empty).ToUpperInvariant().Replace("-", string.Empty);
         if (name.Contains("SHA512")) return HashAlgorithmName.SHA512;
         if (name.Contains("SHA384")) return HashAlgorithmName.SHA384;
         if (name.Contains("SHA256")) return HashAlgorithmName.SHA256;
         return HashAlgorithmName.SHA1;
      }
   }
}
