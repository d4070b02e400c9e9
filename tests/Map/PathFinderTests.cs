/*
 * Checks that a relative path written with backslashes resolves under the test assembly's folder,
 * matching what Path.Combine builds from its parts.
 */
using System.IO;
using Intuit.Dalvevik.Map;
using Xunit;

namespace Client.Tests.Map
{
    public class PathFinderTests
    {
        [Fact]
        public void GetCompleteExecutionPath_ResolvesAgainstTheProgramFolder()
        {
            string programFolder = Path.GetDirectoryName(new System.Uri(typeof(PathFinderTests).Assembly.CodeBase).LocalPath);

            Assert.Equal(Path.Combine(programFolder, "conf", "CavStylesheet.xsd"),
                PathFinder.GetCompleteExecutionPath("conf\\CavStylesheet.xsd"));
        }
    }
}
