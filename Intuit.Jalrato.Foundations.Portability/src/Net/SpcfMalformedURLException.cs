/*
 * Exception for a URL that is not in the right format, built on SpcfPortabilityModuleException. A
 * default message is looked up once for the type from the MalformedUrl error id. The constructors
 * that take no message text pass that default up. The others hand their own message, inner
 * exception and application, architecture and module ids straight to the base constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Net
{
	/// <summary>
	///   <para>Signals that the given URL is not in the right format.</para>
	/// </summary>
	[Serializable]
	public class SpcfMalformedURLException : SpcfPortabilityModuleException
	{
		/// <summary>GUID for this class used for serialization</summary>
		private const long serialVersionUID = 4882933733275380411L;

		/// <summary>
		/// Default message shared by all instances; the static constructor fills it before the
		/// first instance is built, so it is set whenever a constructor reads it.
		/// </summary>
		private static string sMessage;

		/// <summary>Used for .net serialization</summary>
		public SpcfMalformedURLException (SerializationInfo info, StreamingContext context) : base (info, context) { }

		/// <summary>Used for .net serialization</summary>
		public override void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData (info, context);
		}

		static SpcfMalformedURLException ()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage (SpcfPortabilityErrorEnum.MalformedUrl.Id);
		}

		public SpcfMalformedURLException () : base (sMessage)
		{
		}

		public SpcfMalformedURLException (string message) : base (message)
		{
		}

		public SpcfMalformedURLException (string message, Exception e) : base (message, e)
		{
		}

		public SpcfMalformedURLException (Exception e) : base (e)
		{
		}

		/// <summary>
		/// Carries the default message together with the three ids, for callers that have no text
		/// of their own.
		/// </summary>
		public SpcfMalformedURLException (int applicationId, int architectureId, int moduleId) : base (sMessage, applicationId, architectureId, moduleId)
		{
		}

		public SpcfMalformedURLException (string message, int applicationId, int architectureId, int moduleId) : base (message, applicationId, architectureId, moduleId)
		{
		}

		public SpcfMalformedURLException (string message, Exception e, int applicationId, int architectureId, int moduleId) : base (message, e, applicationId, architectureId, moduleId)
		{
		}

		public SpcfMalformedURLException (Exception e, int applicationId, int architectureId, int moduleId) : base (e, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>
		/// Tells the base class that this exception stands for the MalformedUrl error kind.
		/// </summary>
		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get { return SpcfPortabilityErrorEnum.MalformedUrl; }
		}
	}
}
