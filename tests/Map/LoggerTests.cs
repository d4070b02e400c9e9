/*
 * Logs a warning, a trace entry and an exception, each tagged with a fresh GUID. It then reads the
 * log file beside the logging assembly and checks each line's level and logger name.
 */
using System;
using System.IO;
using Intuit.Dalvevik.Map;
using Intuit.Jalrato.Foundations.Primary.Logging;
using Xunit;

namespace Client.Tests.Map
{
    public class LoggerTests
    {
        [Fact]
        public void Logger_WritesAtItsLevels()
        {
            // The GUID marker stops lines left in the same file by earlier runs from satisfying
            // the assertions.
            string marker = Guid.NewGuid().ToString();
            Logger.Instance().Warn("warned " + marker);
            Logger.Instance().Log(SpcfLevel.Trace, "traced " + marker);
            Logger.Log(new InvalidOperationException("failed " + marker));

            string log = File.ReadAllText(Path.Combine(
                Path.GetDirectoryName(new Uri(typeof(SpcfLogManager).Assembly.CodeBase).LocalPath), SpcfLogManager.LogFileName));
            Assert.Contains("WARN Intuit.Dalvevik.Map.Logger - warned " + marker, log);
            Assert.Contains("TRACE Intuit.Dalvevik.Map.Logger - traced " + marker, log);
            Assert.Contains("ERROR Intuit.Dalvevik.Map.Logger - System.InvalidOperationException: failed " + marker, log);
        }
    }
}
