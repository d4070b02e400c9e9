using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// Exception thrown when trying to convert a string to a number and the string is not structurally valid. 
	/// This can occur when trying to call the <c>Integer.ConvertStringToInteger(System.String)</c> method or the <c>Double.ConvertStringToDouble(System.String)</c> method.
	/// </summary>
	[Serializable]
	public class SpcfNumberFormatException : SpcfPortabilityModuleException
	{
		/// <summary>
		/// A Java-style field kept for form only; .NET serialization does not read it.
		/// </summary>
		private const long serialVersionUID = -7645987993550219991L;

		/// <summary>
		/// The default message is resolved once, when the type is initialized, and is shared by
		/// every constructor that takes no message.
		/// </summary>
		private static string sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.NumberFormat.Id);

		/// <summary>
		/// Needed for .NET deserialization of this [Serializable] exception; removing it breaks
		/// round-tripping across serialization boundaries.
		/// </summary>
		public SpcfNumberFormatException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Adds no fields of its own; all serialized state belongs to the base class.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
		/// <summary>
		/// Creates a new instance of <c>SpcfNumberFormatException</c>
		/// </summary>
		public SpcfNumberFormatException()
			: base(sMessage)
		{
		}

		/// <summary>
		/// Creates a new instance of <c>SpcfNumberFormatException</c>
		/// </summary>
		/// <param name="message">Text describing why this exception happened</param>
		public SpcfNumberFormatException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Creates a new instance of <c>SpcfNumberFormatException</c>
		/// </summary>
		/// <param name="message">Text describing why this exception happened</param>
		/// <param name="e">Preceding exception</param>
		public SpcfNumberFormatException(string message, Exception e)
			: base(message, e)
		{
		}

		/// <summary>
		/// See <c>Create(System.String, Intuit.Jalrato.Foundations.SpcfPortability.SpcfPortabilityModuleException)</c> from super class.
		/// </summary>
		/// <param name="e">Preceding exception</param>
		public SpcfNumberFormatException(Exception e)
			: base(e)
		{
		}

		/// <summary>
		/// See <c>Create(System.Int32, System.Int32, System.Int32)</c> from super class.
		/// </summary>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfNumberFormatException(int applicationId, int architectureId, int moduleId)
			: base(sMessage, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>
		/// See <c>Create(System.String, System.Int32, System.Int32, System.Int32)</c> from super class.
		/// </summary>
		/// <param name="message">Text describing why this exception happened</param>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfNumberFormatException(string message, int applicationId, int architectureId, int moduleId)
			: base(message, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>
		/// See <c>Create(System.String, System.Exception, System.Int32, System.Int32, System.Int32)</c> from super class.
		/// </summary>
		/// <param name="message">Text describing why this exception happened</param>
		/// <param name="e">Preceding exception</param>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfNumberFormatException(string message, Exception e, int applicationId, int architectureId, int moduleId)
			: base(message, e, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>
		/// See <c>Create(System.Exception, System.Int32, System.Int32, System.Int32)</c> from super class.
		/// </summary>
		/// <param name="e">Preceding exception</param>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfNumberFormatException(Exception e, int applicationId, int architectureId, int moduleId)
			: base(e, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>Returns error from enumeration</summary>
		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				// This error enumeration value identifies the failure kind, independent of the
				// message text passed in.
				return SpcfPortabilityErrorEnum.NumberFormat;
			}
		}
	}
}
