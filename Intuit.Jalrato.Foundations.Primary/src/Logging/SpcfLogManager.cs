using System;
using System.IO;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Jalrato.Foundations.Primary.Logging
{
    /// <summary>
    /// Hands out loggers and owns the program's log: the file Spcf.log in the program's folder
    /// (the folder of this assembly), or the console when that file cannot be written.
    /// </summary>
    public static class SpcfLogManager
    {
        /// <summary>
        /// Name of the log file in the program's folder.
        /// </summary>
        public const string LogFileName = "Spcf.log";

        private static readonly object sPadlock = new object();
        private static readonly string sLogFile = Path.Combine(SpcfConfigurationManager.ProgramFolder, LogFileName);

        /// <summary>
        /// A logger named after the type whose messages it writes. Every level is written.
        /// </summary>
        public static SpcfLogger GetLogger(Type type)
        {
            return new SpcfLogger(type.FullName, SpcfLevel.All);
        }

        /// <summary>
        /// Appends one line to the log.
        /// </summary>
        internal static void Write(string line)
        {
            lock (sPadlock)
            {
                try
                {
                    File.AppendAllText(sLogFile, line + Environment.NewLine);
                }
                catch (Exception)
                {
                    Console.Error.WriteLine(line);
                }
            }
        }
    }
}
