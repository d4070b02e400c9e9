using System;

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

		/// <summary>
		/// Carries an error of the zip library the fork hands on to.
		/// </summary>
		public ZipException(string msg, Exception innerException) : base(msg, innerException)
		{
		}
	}
}
