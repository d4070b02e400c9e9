namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip.Compression
{
	/// <summary>
	/// The fork's deflater, handed on to SharpZipLib's Deflater; its constants (such as
	/// DEFAULT_COMPRESSION, -1) are SharpZipLib's.
	/// </summary>
	public class Deflater : ICSharpCode.SharpZipLib.Zip.Compression.Deflater
	{
		public Deflater()
		{
		}

		public Deflater(int level) : base(level)
		{
		}
	}
}
