using System;
using System.Runtime.Serialization;



namespace Intuit.Jalrato.Foundations.Portability
{

	/// <summary>
	/// 
	/// Thrown when an application attempts to use <code>null</code> in
	/// a case where an object is required. These include:
	/// <ul>
	/// <li>Calling the instance method of a null object.
	/// <li>Accessing or modifying the field of a null object.
	/// <li>Taking the length of null as if it were an array.
	/// <li>Accessing or modifying the slots of null as if it 
	/// were an array.
	/// <li>Throwing null as if it were a Throwable value.
	/// </ul>
	/// <p>
	/// Applications should throw instances of this class to indicate 
	/// other illegal uses of the null object.
	/// </summary>
	/// <seealso cref= SpcfPortabilityModuleException </seealso>
	[Serializable]
	public class SpcfNullPointerException : SpcfPortabilityModuleException
	{

	  /// <param name="info"> </param>
	  /// <param name="context"> </param>
	  /// <exception cref="SerializationException"> </exception>
	  /// <exception cref="SecurityException"> </exception>
	  public SpcfNullPointerException(SerializationInfo info, StreamingContext context) : base(info, context)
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
		// added here and read back in the (info, context) constructor.
		base.GetObjectData(info, context);
	  }

	  private const long serialVersionUID = 6426383453519254284L;
	  /// <summary>
	  /// Computed once, when the type is initialised, from the default message for the NullPointer
	  /// id. Every constructor without a message uses this text for the life of the process.
	  /// </summary>
	  private static string sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.NullPointer.Id);


	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfNullPointerException</code>, with the default
	  /// error message string.
	  /// </summary>
	  public SpcfNullPointerException() : base(sMessage)
	  {
	  }

	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfNullPointerException</code>, saving a 
	  /// specified error message string.
	  /// </summary>
	  public SpcfNullPointerException(string message) : base(message)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfNullPointerException</code>, saving a specified error message and
	  /// a reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfNullPointerException(string message, System.Exception e) : base(message, e)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfNullPointerException</code>, saving a 
	  /// reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfNullPointerException(System.Exception e) : base(e)
	  {
	  }

	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfNullPointerException</code>, with the default
	  /// error message string.
	  /// </summary>
	  public SpcfNullPointerException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Create a new 
	  /// <code>SpcfNullPointerException</code>, saving a 
	  /// specified error message string.
	  /// </summary>
	  public SpcfNullPointerException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfNullPointerException</code>, saving a specified error message and
	  /// a reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfNullPointerException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Creates a new <code>SpcfNullPointerException</code>, saving a 
	  /// reference to a <code>Exception</code> exception to be returned
	  /// by the <code>GetCause()</code> method.
	  /// </summary>
	  public SpcfNullPointerException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
	  {
	  }

	  /// <summary>
	  /// Fixed to NullPointer whichever constructor was used, so the error id never depends on the
	  /// message.
	  /// </summary>
	  protected override SpcfPortabilityErrorEnum SpcfPortabilityError
	  {
		  get
		  {
			return SpcfPortabilityErrorEnum.NullPointer;
		  }
	  }
	}
}
