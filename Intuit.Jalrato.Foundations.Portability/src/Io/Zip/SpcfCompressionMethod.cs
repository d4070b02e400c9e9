namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>Compression methods of entries in a zip archive.</summary>
	public enum SpcfCompressionMethod
	{
		Stored,
		Deflated,
		/// <summary>
		/// Marks methods other than stored or deflated, which this enum cannot name.
		/// </summary>
		Unknown,

		/// <summary>
		/// Names the zip implementations use; an entry left at DEFAULT_COMPRESSION gets the
		/// writer's default method.
		/// </summary>
		STORED = Stored,
		DEFLATED = Deflated,
		DEFAULT_COMPRESSION = Unknown
	}
}
