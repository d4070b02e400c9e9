using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// A 128-bit unique identifier. Two ids are equal when their standard format strings are
    /// equal, whatever form (braces, case) they were created from. Instances come from the factory.
    /// </summary>
    [Serializable]
    public abstract class SpcfUniqueId
    {
        /// <summary>
        /// An id of all zeros.
        /// </summary>
        public static SpcfUniqueId CreateInstance()
        {
            return SpcfFactory.Instance.CreateUniqueId();
        }

        /// <summary>
        /// A new random id when initializeToRandomValue is set, else an id of all zeros.
        /// </summary>
        public static SpcfUniqueId CreateInstance(bool initializeToRandomValue)
        {
            return SpcfFactory.Instance.CreateUniqueId(initializeToRandomValue);
        }

        /// <summary>
        /// Parses the id from its string form; a badly formed string is an illegal argument.
        /// </summary>
        public static SpcfUniqueId CreateInstance(String s)
        {
            return SpcfFactory.Instance.CreateUniqueId(s);
        }

        /// <summary>
        /// The id in the standard form, lower case "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx".
        /// </summary>
        public abstract String StandardFormatString
        {
            get;
        }

        protected abstract String DoGenerateRandomUniqueIdString();

        public override bool Equals(object obj)
        {
            SpcfUniqueId other = obj as SpcfUniqueId;
            return other != null && String.Equals(StandardFormatString, other.StandardFormatString);
        }

        public override int GetHashCode()
        {
            return StandardFormatString == null ? 0 : StandardFormatString.GetHashCode();
        }
    }
}
