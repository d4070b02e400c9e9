using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty
{
	/// <summary>
	/// SharpZipBaseException is the base exception class for SharpZipLib.
	/// All library exceptions are derived from this.
	/// </summary>
	/// <remarks>NOTE: Not all exceptions thrown will be derived from this class.
	/// A variety of other exceptions are possible for example <see cref="ArgumentNullException"></see></remarks>
	public class SharpZipBaseException : ApplicationException
	{
		/// <summary>
		/// Initialise a new instance of <see cref="SharpZipBaseException"></see>
		/// </summary>
		public SharpZipBaseException()
		{
		}
			
		/// <summary>
		/// Initialise a new instance of <see cref="SharpZipBaseException"></see> with its message string.
		/// </summary>
		/// <param name="msg">A <see cref="string"/> that describes the error.</param>
		public SharpZipBaseException(string msg) : base(msg)
		{
		}
		
		/// <summary>
		/// Initialise a new instance of <see cref="SharpZipBaseException"></see>.
		/// </summary>
		/// <param name="message">A <see cref="string"/> that describes the error.</param>
		/// <param name="innerException">The <see cref="Exception"/> instance that caused the current exception.</param>
		public SharpZipBaseException(string message, Exception innerException) : base (message, innerException)
		{
		}
	}
}
