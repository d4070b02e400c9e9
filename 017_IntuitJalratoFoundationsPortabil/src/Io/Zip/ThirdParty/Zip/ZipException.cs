namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip
{
	/// <summary>
	/// Represents exception conditions specific to Zip archive handling
	/// </summary>
	public class ZipException : SharpZipBaseException
	{
		/// <summary>
		/// Initialise a new instance of <see cref="ZipException"></see>.
		/// </summary>
		public ZipException()
		{
		}

		/// <summary>
		/// Initialise a new instance of <see cref="ZipException"></see> with its message string.
		/// </summary>
		/// <param name="msg">A <see cref="string"/> that describes the error.</param>
		public ZipException(string msg) : base(msg)
		{
		}
	}
}
