using System.Security.Cryptography;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
    /// <summary>
    /// This class is used for storing keys for use with encryption
    /// </summary>
    /// <remarks>
    /// Original API documentation:
    /// This class is used for storing keys for use with encryption (see SpcfSecurityUtil)
    /// </remarks>
    public class SpcfKeyResult
    {
        /// <summary>
        /// Held by reference; the getter hands out the same array that was set, so callers share
        /// and can change its bytes.
        /// </summary>
        private byte[] key;
        /// <summary>
        /// Held by reference like key; it stays null unless a caller sets it.
        /// </summary>
        private byte[] salt;

        /// <summary>
        /// Initializes a new instance of the SpcfKeyResult class
        /// </summary>
        public SpcfKeyResult()
        {
        }

        /// <summary>
        /// A memory block that is used to store encryption keys
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// A memory block that is used to store encryption keys..
        /// </remarks>
        public virtual byte[] Key
        {
            get
            {
                // Returns the stored array itself, not a copy.
                return key;
            }

            set
            {
                key = value;
            }
        }

        /// <summary>
        /// A memory block that is used to store encryption salt (only used with CAPI)
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// A memory block that is used to store encryption salt (only used with CAPI).
        /// </remarks>
        public virtual byte[] Salt
        {
            get
            {
                // Returns the stored array itself, not a copy.
                return salt;
            }

            set
            {
                salt = value;
            }
        }
    }
}
