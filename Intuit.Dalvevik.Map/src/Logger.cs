using System;
using System.Text;
using Intuit.Jalrato.Foundations.Primary.Logging;

namespace Intuit.Dalvevik.Map
{
    /// <summary>
    /// The program's logger, writing through the Jalrato logging to the program's log. It never
    /// throws, and it neither swallows nor wraps the exceptions it is given: callers log, then
    /// rethrow.
    /// </summary>
    public class Logger
    {
        private static readonly Logger myInstance = new Logger();

        private readonly SpcfLogger myLogger = SpcfLogManager.GetLogger(typeof(Logger));

        private Logger()
        {
        }

        public static Logger Instance()
        {
            return myInstance;
        }

        /// <summary>
        /// Logs the exception, with its stack trace, as an error.
        /// </summary>
        public static void Log(Exception e)
        {
            Log(e, SpcfLevel.Error);
        }

        public static void Log(Exception e, SpcfLevel level)
        {
            myInstance.myLogger.Log(level, e);
        }

        public void Log(SpcfLevel level, string message)
        {
            myLogger.Log(level, message);
        }

        public void Trace(object message)
        {
            myLogger.Log(SpcfLevel.Trace, message);
        }

        public void Debug(object message)
        {
            myLogger.Log(SpcfLevel.Debug, message);
        }

        public void Info(object message)
        {
            myLogger.Log(SpcfLevel.Info, message);
        }

        public void Warn(object message)
        {
            myLogger.Log(SpcfLevel.Warn, message);
        }

        public void Error(object message)
        {
            myLogger.Log(SpcfLevel.Error, message);
        }

        public void Fatal(object message)
        {
            myLogger.Log(SpcfLevel.Fatal, message);
        }

        /// <summary>
        /// Traces a call as method(name=value, ...).
        /// </summary>
        public void LogMethod(string methodName, string[] argumentNames, object[] argumentValues)
        {
            StringBuilder call = new StringBuilder(methodName).Append('(');
            for (int i = 0; i < argumentNames.Length; i++)
            {
                call.Append(i == 0 ? "" : ", ").Append(argumentNames[i]).Append('=')
                    .Append(i < argumentValues.Length ? argumentValues[i] : null);
            }
            Trace(call.Append(')'));
        }

        public bool IsTraceEnabled()
        {
            return myLogger.IsEnabled(SpcfLevel.Trace);
        }

        public bool IsInfoEnabled()
        {
            return myLogger.IsEnabled(SpcfLevel.Info);
        }
    }
}
