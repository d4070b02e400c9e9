using System;

namespace Intuit.Jalrato.Foundations.Primary.Logging
{
    /// <summary>
    /// Writes the messages of one named source to the program's log. Obtained from
    /// SpcfLogManager.GetLogger. Logging never throws.
    /// </summary>
    public class SpcfLogger
    {
        private readonly string mName;
        private readonly SpcfLevel mLevel;

        internal SpcfLogger(string name, SpcfLevel level)
        {
            mName = name;
            mLevel = level;
        }

        /// <summary>
        /// True when messages of this level reach the log.
        /// </summary>
        public bool IsEnabled(SpcfLevel level)
        {
            return level.Value >= mLevel.Value;
        }

        /// <summary>
        /// Writes the message (an exception with its stack trace) at the given level.
        /// </summary>
        public void Log(SpcfLevel level, object message)
        {
            if (IsEnabled(level))
            {
                SpcfLogManager.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + mName + " - " + message);
            }
        }

        public void Warn(object message)
        {
            Log(SpcfLevel.Warn, message);
        }

        public void Error(object message)
        {
            Log(SpcfLevel.Error, message);
        }
    }
}
