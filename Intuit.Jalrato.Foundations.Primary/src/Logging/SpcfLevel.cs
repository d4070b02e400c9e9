namespace Intuit.Jalrato.Foundations.Primary.Logging
{
    /// <summary>
    /// Importance of a log message, from All (the least) to Fatal.
    /// </summary>
    public sealed class SpcfLevel
    {
        public static readonly SpcfLevel All = new SpcfLevel("ALL", 0);
        public static readonly SpcfLevel Trace = new SpcfLevel("TRACE", 1);
        public static readonly SpcfLevel Debug = new SpcfLevel("DEBUG", 2);
        public static readonly SpcfLevel Info = new SpcfLevel("INFO", 3);
        public static readonly SpcfLevel Warn = new SpcfLevel("WARN", 4);
        public static readonly SpcfLevel Error = new SpcfLevel("ERROR", 5);
        public static readonly SpcfLevel Fatal = new SpcfLevel("FATAL", 6);

        private readonly string mName;
        private readonly int mValue;

        private SpcfLevel(string name, int value)
        {
            mName = name;
            mValue = value;
        }

        /// <summary>
        /// Orders the levels; a logger writes the messages whose level is at least its own.
        /// </summary>
        public int Value
        {
            get { return mValue; }
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
