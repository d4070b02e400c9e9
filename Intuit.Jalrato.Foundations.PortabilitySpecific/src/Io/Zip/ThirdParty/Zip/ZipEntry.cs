using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip
{
	/// <summary>
	/// A zip entry of the fork, handed on to SharpZipLib's ZipEntry. Only the compression method
	/// differs: it is read and set as the fork's CompressionMethod, whose values are the same.
	/// </summary>
	public class ZipEntry : ICSharpCode.SharpZipLib.Zip.ZipEntry
	{
		public ZipEntry(string name) : base(name)
		{
		}

		/// <summary>
		/// Copies every field of the given entry.
		/// </summary>
		public ZipEntry(ZipEntry entry) : base(entry)
		{
		}

		/// <summary>
		/// Wraps an entry that SharpZipLib read, as ZipInputStream hands it out.
		/// </summary>
		internal ZipEntry(ICSharpCode.SharpZipLib.Zip.ZipEntry entry) : base(entry)
		{
		}

		public new CompressionMethod CompressionMethod
		{
			get { return (CompressionMethod)(int)base.CompressionMethod; }
			set { base.CompressionMethod = (ICSharpCode.SharpZipLib.Zip.CompressionMethod)(int)value; }
		}
	}
}
