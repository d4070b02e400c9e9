using System;
using System.Runtime.Serialization;


namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// <p>Created on  2/27/2007</p>
	/// </summary>
	/// <seealso cref= java.io.IOException </seealso>
	[Serializable]
	public class SpcfIOException : SpcfPortabilityModuleException
	{

	  /// <exception cref="SerializationException"> </exception>
	  /// <exception cref="SecurityException"> </exception>
	  public SpcfIOException(SerializationInfo info, StreamingContext context) : base(info, context)
	  {
	  }

	  /// <summary>
	  /// Populates the serialization information.
	  /// </summary>
	  /// <param name="info">
	  /// The System.Runtime.Serialization.SerializationInfo to populate with data.
	  /// </param>
	  /// <param name="context">
	  /// The destination Sytem.Runtime.Serialization.StreamingContext for this serialization.
	  /// </param>
	  public override void GetObjectData(SerializationInfo info, StreamingContext context)
	  {
		// Adds no fields, so the base class covers serialization. Any new field must be written
		// here and read in the (info, context) constructor.
		base.GetObjectData(info, context);
	  }

	  private const long serialVersionUID = 2864290274936496607L;
	  /// <summary>
	  /// Resolved once when the type initialises, from the default message for the Io id.
	  /// Constructors without a message use it.
	  /// </summary>
	  private static string sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.Io.Id);


	  /// <summary>
	  /// Constructs an SpcfIOException with the default
	  /// error detail message.
	  /// </summary>
	  public SpcfIOException() : base(sMessage)
	  {
	  }

	  /// <summary>
	  /// Constructs an SpcfIOException with the specified detail message.
	  /// </summary>
	  public SpcfIOException(string message) : base(message)
	  {
	  }

	  /// <summary>
	  /// Constructs an IOException with the specified detail message and cause.
	  /// </summary>
	  public SpcfIOException(string message, System.Exception e) : base(message, e)
	  {
	  }

	  /// <summary>
	  /// Constructs an IOException with the specified cause and a detail message
	  /// that is composed from the passed cause using the msg.exceptions.exceptioncause
	  /// message id. It is usefull in exception chaining.
	  /// </summary>
	  public SpcfIOException(System.Exception e) : base(e)
	  {
	  }

	  /// <summary>
	  /// Constructs an SpcfIOException with the default
	  /// error detail message.
	  /// </summary>
	  public SpcfIOException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Constructs an SpcfIOException with the specified detail message.
	  /// </summary>
	  public SpcfIOException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Constructs an IOException with the specified detail message and cause.
	  /// </summary>
	  public SpcfIOException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Constructs an IOException with the specified cause and a detail message
	  /// that is composed from the passed cause using the msg.exceptions.exceptioncause
	  /// message id. It is usefull in exception chaining.
	  /// </summary>
	  public SpcfIOException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Always Io, so the error id is independent of message and cause.
	  /// </summary>
	  protected override SpcfPortabilityErrorEnum SpcfPortabilityError
	  {
		  get
		  {
			return SpcfPortabilityErrorEnum.Io;
		  }
	  }
	}

}
