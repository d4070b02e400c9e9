/*
 * Defines the exception tied to the InvalidOperation portability error. A static constructor
 * caches its default message from the base lookup. Each constructor then hands the base either
 * that message or the caller's message, inner exception and application, architecture and module
 * ids.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
  /// <summary>
  /// Marked serializable here because the attribute does not carry over from the base class.
  /// </summary>
  [Serializable]
  public class SpcfInvalidOperationException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfInvalidOperationException class.
    private const long serialVersionUID = -1665323515580831033L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfInvalidOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Populates SerializationInfo for serialization.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
    }
    #endregion Serialization

    static SpcfInvalidOperationException()
    {
      // Looked up once per type by the error Id; all instances share the resulting text.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.InvalidOperation.Id);
    }
    
    /// <summary>
    /// Without a message argument, the cached default text becomes the exception message.
    /// </summary>
    public SpcfInvalidOperationException() : base(sMessage)
    {
    }

    public SpcfInvalidOperationException(string message) : base(message)
    {
    }

    public SpcfInvalidOperationException(string message, Exception e) : base(message, e)
    {
    }

    public SpcfInvalidOperationException(Exception e) : base(e)
    {
    }

    public SpcfInvalidOperationException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfInvalidOperationException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfInvalidOperationException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfInvalidOperationException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        // Kept in step with the Id used in the static constructor, so the message and the error
        // kind refer to the same error.
        return SpcfPortabilityErrorEnum.InvalidOperation;
      }
    }

    static private string sMessage;
  }
}
