namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip
{
	/// <summary>
	/// The compression method employed for a particular entry in a Zip file.
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// A value indicating no compression is to be used.  File data is stored in uncompressed form.
		/// </summary>
		Stored = 0, // Use 0 so unassigned means Stored
		
		/// <summary>
		///  The file data is compressed using the "deflate" algorithm, as described in 
		/// http://www.ietf.org/rfc/rfc1951.txt.
		/// </summary>
		Deflated = 8,
		
		/// <summary>
		/// The data is stored using Deflate64 compression.
		/// </summary>
		Deflate64 = 9,
		
		/// <summary>
		/// The data is stored using the BZip2 compression method.
		/// </summary>
		BZip2 = 11,
		
		/// <summary>
		/// The data is stored using the WinZip AES compression method.
		/// </summary>
		WinZipAES = 99
	}
}
