/*
 * Wraps a unique ID held as text and keeps two forms of it. The first is the string exactly as
 * supplied or generated, which ToString returns. The second is a lowercase 8-4-4-4-12 dashed form,
 * produced by ValidateFormat and computed lazily when not set by a constructor. That standardized
 * form drives the hash code, StandardFormatString, the Guid from Specific and the cached byte
 * array. Random values come from Guid.NewGuid.
 */
using System;
using System.Text;

using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    [Serializable]
    public class SpcfUniqueIdImpl : SpcfUniqueId
    {
        private const long serialVersionUID = -5416092023493031186L;

        /// <summary>
        /// -1 marks the hash as not yet computed; a real hash that happens to equal -1 is simply
        /// recomputed on every call.
        /// </summary>
        private int mHashCode = -1;
        private string mStandardizedString = null;
        private byte[] mBytes = null;

        /// <summary>
        /// The text as supplied or generated, returned unchanged by ToString.
        /// </summary>
        private string mUniqueID;

        public SpcfUniqueIdImpl()
            : this(false)
        {

        }

        public SpcfUniqueIdImpl(bool initializeToRandomValue)
        {
            if (initializeToRandomValue)
            {
                mUniqueID = DoGenerateRandomUniqueIdString();
            }
            else
            {
                mUniqueID = "00000000-0000-0000-0000-000000000000";
            }

            // Both generated values are already lowercase and dashed, so they become the
            // standardized string without passing through ValidateFormat.
            StandardizedString = mUniqueID;
        }

        public SpcfUniqueIdImpl(String s)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");
            // Validation runs before mUniqueID is set, so bad input throws with nothing stored. A
            // braced or uppercase input keeps its original text for ToString, while
            // StandardFormatString gives the lowercase dashed form.
            StandardizedString = ValidateFormat(s);
            mUniqueID = s;
        }

        public SpcfUniqueIdImpl(byte[] bytes)
        {
            SpcfParamValidator.CheckIsNotNull(bytes, "bytes");
            // Guid(byte[]) needs exactly 16 bytes. Because a Guid round-trips its bytes,
            // ToByteArray later returns the same 16 values.
            if (bytes.Length != 16)
            {
                throw new SpcfIllegalArgumentException("bytes must be 16 bytes in length");
            }
            Guid guid = new Guid(bytes);
            mUniqueID = guid.ToString();
            StandardizedString = mUniqueID;
        }

        public SpcfUniqueIdImpl(Guid guid)
        {
            // The standardized string is left null here and is derived by ValidateFormat on first
            // use.
            this.mUniqueID = guid.ToString();
        }

        /// <summary>
        /// Multiplication binds tighter than ^, so each character adds (code * 31) XOR (number of
        /// characters after it), not a power. In a 36-character string, a leading '0' (48) adds
        /// 1488 ^ 35 = 1523, and the last character adds code * 31. Because the hash reads the
        /// standardized string, inputs that differ only in case or brackets hash alike.
        /// </summary>
        public override int GetHashCode()
        {

            if (mHashCode == -1)
            {
                string s = StandardizedString;
                int hash = 0;

                for (int i = 0; i < s.Length; i++)
                    hash += (s[i] * 31 ^ (s.Length - (i + 1)));
                mHashCode = hash;
            }
            return mHashCode;
        }

        public override String ToString()
        {
            return mUniqueID;
        }

        public override String StandardFormatString
        {
            get { return StandardizedString; }
        }

        protected override String DoGenerateRandomUniqueIdString()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Computes the bytes once and then returns the cached array itself, so changes a caller
        /// makes to it appear in later calls.
        /// </summary>
        public byte[] ToByteArray()
        {
            if (mBytes == null)
            {
                mBytes = Specific.ToByteArray();
            }
            return mBytes;
        }

        public Guid Specific
        {
            // A new Guid is parsed from the standardized string on every access.
            get { return new Guid(StandardizedString); }
        }

        /// <summary>
        /// Validates that the input is the correct format for this type
        //  of ID.  If it is not in the correct format, it throws an
        //  exception
        /// </summary>
        /// <param title="s">String being verified</param>
        /// <returns>The string passed if it checks out</returns>
        /// <exception cref="SpcfIllegalArgumentException">Unique ID: + s + is in incorrect
        /// format</exception>
        protected String ValidateFormat(string s)
        {
            // Sizes 32 to 38 cover a bare 32-digit body, a 36-character delimited body, and either
            // of them wrapped in braces or parentheses.
            int len = s.Length;
            string cleaned = s.ToLower();

            if (len == 0)
            {
                throw new SpcfIllegalArgumentException("Unique ID: " + s + " cannot be zero length.");
            }

            if (len > 38 || len < 32)
            {
                throw new SpcfIllegalArgumentException("Unique ID: " + s + " is not the correct size");
            }

            // The brackets are tested on the original s but stripped from the lowercased copy, so
            // a 38-character "{...}" leaves a 36-character body.
            if (s[0] == '{')
            {
                if (s[len - 1] != '}')
                {
                    throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
                }
                cleaned = cleaned.Substring(1, len - 2);
            }

            if (s[0] == '(')
            {
                if (s[len - 1] != ')')
                {
                    throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
                }
                cleaned = cleaned.Substring(1, len - 2);
            }

            // A 36-character body must use one non-alphanumeric delimiter at positions 8, 13, 18
            // and 23, and that delimiter need not be '-'. For example,
            // "0123abcd_4567_89ab_cdef_0123456789ab" passes, and its four delimiters are dropped
            // to leave 32 digits.
            if (cleaned.Length == 36)
            {
                char delim = cleaned[8];

                bool wrongFormat = false;

                if (Char.IsLetterOrDigit(delim))
                {
                    throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
                }

                if (cleaned[13] != delim)
                {
                    wrongFormat = true;
                }
                if (cleaned[18] != delim)
                {
                    wrongFormat = true;
                }
                if (cleaned[23] != delim)
                {
                    wrongFormat = true;
                }

                if (wrongFormat)
                {
                    throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
                }

                StringBuilder builder = new StringBuilder();
                builder.Append(cleaned.Substring(0, 8));
                builder.Append(cleaned.Substring(9, 4));
                builder.Append(cleaned.Substring(14, 4));
                builder.Append(cleaned.Substring(19, 4));
                builder.Append(cleaned.Substring(24));
                cleaned = builder.ToString();
            }

            // Only a 32-character body can pass here; a 34-character input, or a 38-character one
            // wrapped in something other than braces or parentheses, is rejected.
            if (cleaned.Length != 32)
            {
                throw new SpcfIllegalArgumentException("Unique ID: " + s + " does not have the correct format.");
            }

            char c;
            for (int i = 0; i < cleaned.Length; i++)
            {
                c = cleaned[i];
                // Uri.IsHexDigit accepts 0-9, a-f and A-F; the copy is already lowercase.
                if (!Uri.IsHexDigit(c))
                {
                    throw new SpcfIllegalArgumentException("Unique ID: " + s + " has invalid hexadecimal digits.");
                }
            }

            // Rebuilds the digits as 8-4-4-4-12 joined by dashes, so every accepted input yields
            // 36 lowercase characters.
            StringBuilder retBuffer = new StringBuilder();
            retBuffer.Append(cleaned.Substring(0, 8));
            retBuffer.Append("-");
            retBuffer.Append(cleaned.Substring(8, 4));
            retBuffer.Append("-");
            retBuffer.Append(cleaned.Substring(12, 4));
            retBuffer.Append("-");
            retBuffer.Append(cleaned.Substring(16, 4));
            retBuffer.Append("-");
            retBuffer.Append(cleaned.Substring(20));

            return retBuffer.ToString();
        }

        /// <summary>
        /// The getter validates mUniqueID on first use and caches the result. The setter stores its
        /// value unchecked, and the constructors pass it only ValidateFormat output or
        /// Guid.ToString text.
        /// </summary>
        protected String StandardizedString
        {
            get
            {
                if (mStandardizedString == null)
                {
                    mStandardizedString = ValidateFormat(mUniqueID);
                }
                return mStandardizedString;
            }
            set
            {
                mStandardizedString = value;
            }
        }
    }
}
