using Xunit;

namespace Client.Tests.CateEngine
{
	/// <summary>
	/// The runtime keeps its sessions in a map shared by all runtimes, and terminating a runtime
	/// ends every session: the tests that do so run alone, not beside other test classes.
	/// </summary>
	[CollectionDefinition(Name, DisableParallelization = true)]
	public class CateRuntimeCollection
	{
		public const string Name = "CATE runtime";
	}
}
