namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Priority of an exception or incident. Exceptions default to Error; the priority is
    /// serialized as its ToString text and read back with Parse.
    /// </summary>
    public sealed class SpcfPriority
    {
        public static readonly SpcfPriority Fatal = new SpcfPriority(1, "Fatal");
        public static readonly SpcfPriority Error = new SpcfPriority(2, "Error");
        public static readonly SpcfPriority Warning = new SpcfPriority(3, "Warning");
        public static readonly SpcfPriority Info = new SpcfPriority(4, "Info");

        private int mId;
        private string mName;

        private SpcfPriority(int id, string name)
        {
            mId = id;
            mName = name;
        }

        public int Id
        {
            get { return mId; }
        }

        /// <summary>
        /// Matches the names case-insensitively; an unknown or null name gives null.
        /// </summary>
        public static SpcfPriority Parse(string val)
        {
            if (val == null)
            {
                return null;
            }
            foreach (SpcfPriority priority in new SpcfPriority[] { Fatal, Error, Warning, Info })
            {
                if (string.Compare(priority.mName, val, System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return priority;
                }
            }
            return null;
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
