using System;
using System.Runtime.Serialization;



namespace Intuit.Jalrato.Foundations.Portability
{

	/// <summary>
	/// Thrown when a the the class is used to generate a framework abstraction, but it is in an
	/// invalid state (2/27/2007)
	/// </summary>
	/// <seealso cref= SpcfPortabilityModuleException </seealso>
	[Serializable]
	public class SpcfInvalidFactoryStateException : SpcfPortabilityModuleException
	{

	  /// <param name="info"> </param>
	  /// <param name="context"> </param>
	  /// <exception cref="SerializationException"> </exception>
	  /// <exception cref="SecurityException"> </exception>
	  public SpcfInvalidFactoryStateException(SerializationInfo info, StreamingContext context) : base(info, context)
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
		// Adds no fields, so the base class serializes all state. A new field would have to be
		// written here and read back in the (info, context) constructor.
		base.GetObjectData(info, context);
	  }

	  private const long serialVersionUID = -4632784395166753893L;
	  /// <summary>
	  /// A literal, not GetDefaultMessage. Changing the default text means editing this string, not
	  /// the message table.
	  /// </summary>
	  private static string sMessage = "Invalid factory state.";


	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfInvalidFactoryStateException</code>, with the default
	  /// error message string.
	  /// </summary>
	  public SpcfInvalidFactoryStateException() : base(sMessage)
	  {
	  }

	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfInvalidFactoryStateException</code>, saving a 
	  /// specified error message string.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(string message) : base(message)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfInvalidFactoryStateException</code>, saving a specified error message and
	  /// a reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(string message, System.Exception e) : base(message, e)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfInvalidFactoryStateException</code>, saving a 
	  /// reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(System.Exception e) : base(e)
	  {
	  }

	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfInvalidFactoryStateException</code>, with the default
	  /// error message string.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfInvalidFactoryStateException</code>, saving a 
	  /// specified error message string.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfInvalidFactoryStateException</code>, saving a specified error message and
	  /// a reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfInvalidFactoryStateException</code>, saving a 
	  /// reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfInvalidFactoryStateException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Fixed to InvalidFactoryState whichever constructor was used, so the error id does not
	  /// depend on the message.
	  /// </summary>
	  protected override SpcfPortabilityErrorEnum SpcfPortabilityError
	  {
		  get
		  {
			return SpcfPortabilityErrorEnum.InvalidFactoryState;
		  }
	  }
	}
}
