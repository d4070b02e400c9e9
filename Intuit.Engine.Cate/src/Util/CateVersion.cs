namespace Intuit.Engine.Cate.Util
{
	/// <summary>
	/// Version of the engine; compiled content carries the version it was compiled for in its
	/// Version element, and a different one is reported as a version mismatch.
	/// </summary>
	public sealed class CateVersion
	{
		public const string VERSION = "1.0";

		private CateVersion()
		{
		}
	}
}
