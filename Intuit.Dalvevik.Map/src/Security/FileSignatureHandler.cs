using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Intuit.Dalvevik.Map.Security
{
    /// <summary>
    /// Checks the signatures of the files the program trusts (its configuration file, module
    /// catalogs). A signed file ends with its signature, after the delimiter:
    /// <c>&lt;!--Signature:</c>hex HMAC-SHA256 of every byte before the delimiter<c>--&gt;</c>
    /// (an XML comment, so a signed XML file still reads as XML). Files are signed with
    /// tools/sign.py, which uses the same default key.
    /// </summary>
    public class FileSignatureHandler
    {
        private const string DefaultKey = "Intuit.Dalvevik.Map.Security.FileSignatureHandler/1";
        private const string DefaultDelimiter = "<!--Signature:";
        private const string SignatureEnd = "-->";

        private readonly byte[] myKey;
        private readonly byte[] myDelimiter;

        /// <summary>
        /// A handler with the default key and delimiter.
        /// </summary>
        public FileSignatureHandler()
        {
            myKey = Encoding.ASCII.GetBytes(DefaultKey);
            myDelimiter = Encoding.ASCII.GetBytes(DefaultDelimiter);
        }

        /// <summary>
        /// False when the file is missing, unsigned, or changed since it was signed.
        /// </summary>
        public bool IsSignatureValid(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            byte[] content = File.ReadAllBytes(filePath);
            int at = LastIndexOfDelimiter(content);
            if (at < 0)
            {
                return false;
            }
            string trailer = Encoding.ASCII.GetString(content, at + myDelimiter.Length, content.Length - at - myDelimiter.Length).TrimEnd();
            if (!trailer.EndsWith(SignatureEnd))
            {
                return false;
            }
            using (HMACSHA256 hmac = new HMACSHA256(myKey))
            {
                StringBuilder expected = new StringBuilder();
                foreach (byte b in hmac.ComputeHash(content, 0, at))
                {
                    expected.Append(b.ToString("x2"));
                }
                return expected.ToString() == trailer.Substring(0, trailer.Length - SignatureEnd.Length);
            }
        }

        /// <summary>
        /// Throws InvalidSignatureException unless IsSignatureValid.
        /// </summary>
        public void VerifySignature(string filePath)
        {
            if (!IsSignatureValid(filePath))
            {
                throw new InvalidSignatureException("The signature for the file \"" + filePath + "\" is invalid. Please reinstall the application.");
            }
        }

        private int LastIndexOfDelimiter(byte[] content)
        {
            for (int at = content.Length - myDelimiter.Length; at >= 0; at--)
            {
                int i = 0;
                while (i < myDelimiter.Length && content[at + i] == myDelimiter[i])
                {
                    i++;
                }
                if (i == myDelimiter.Length)
                {
                    return at;
                }
            }
            return -1;
        }
    }
}
