using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>Signals that a file of the specified pathname does not exist.</summary>
	/// <remarks>Signals that a file of the specified pathname does not exist.</remarks>
	[Serializable]
	public class SpcfFileNotFoundException : SpcfPortabilityModuleException
	{
		/// <summary>
		/// A Java-style field kept for form only; .NET serialization does not read it.
		/// </summary>
		private const long serialVersionUID = -3893243310219994688L;

		/// <summary>
		/// Resolved once, when the type is initialized, and shared by the constructors that take no
		/// message.
		/// </summary>
		private static string sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.FileNotFound.Id);

		/// <summary>
		/// Required for .NET deserialization of this [Serializable] type.
		/// </summary>
		public SpcfFileNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Adds no state; everything is serialized by the base class.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>Creates a new instance of <c>SpcfFileNotFoundException</c></summary>
		public SpcfFileNotFoundException()
			: base(sMessage)
		{
		}

		/// <summary>Creates a new instance of <c>SpcfFileNotFoundException</c></summary>
		/// <param name="message">Text describing why this exception happened</param>
		public SpcfFileNotFoundException(string message)
			: base(message)
		{
		}

		/// <summary>Creates a new instance of <c>SpcfFileNotFoundException</c></summary>
		/// <param name="message">Text describing why this exception happened</param>
		/// <param name="e">Preceding exception</param>
		public SpcfFileNotFoundException(string message, Exception e)
			: base(message, e)
		{
		}

		/// <summary>See <c>Create(System.String, System.Exception)</c> from super class.</summary>
		/// <param name="e">Preceding exception</param>
		public SpcfFileNotFoundException(Exception e)
			: base(e)
		{
		}

		/// <summary>See <c>Create(System.Int32, System.Int32, System.Int32)</c> from super class.</summary>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfFileNotFoundException(int applicationId, int architectureId, int moduleId)
			: base(sMessage, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>See <c>Create(System.Int32, System.Int32, System.Int32)</c> from super class.</summary>
		/// <param name="message">Text describing why this exception happened</param>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfFileNotFoundException(string message, int applicationId, int architectureId, int moduleId)
			: base(message, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>See <c>Create(System.String, System.Exception, System.Int32, System.Int32, System.Int32)</c> from super class.</summary>
		/// <param name="message">Text describing why this exception happened</param>
		/// <param name="e">Preceding exception</param>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfFileNotFoundException(string message, Exception e, int applicationId, int architectureId, int moduleId)
			: base(message, e, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>See <c>Create(System.Exception, System.Int32, System.Int32, System.Int32)</c> from super class.</summary>
		/// <param name="e">Preceding exception</param>
		/// <param name="applicationId">ID for the application in which this instance is created</param>
		/// <param name="architectureId">ID for the architecture level module</param>
		/// <param name="moduleId">ID for the module in which this instance is created</param>
		public SpcfFileNotFoundException(Exception e, int applicationId, int architectureId, int moduleId)
			: base(e, applicationId, architectureId, moduleId)
		{
		}

		/// <summary>Returns error from enumeration</summary>
		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			// Identifies the failure kind to handlers regardless of the message supplied.
			get { return SpcfPortabilityErrorEnum.FileNotFound; }
		}
	}
}
