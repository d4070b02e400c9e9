using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
  /// <summary>
  /// Reports the UnsupportedOperation portability error: the object does not offer the operation
  /// at all (for example a mutator of a read-only collection). Its default message is looked up
  /// from that error's id.
  /// </summary>
  [Serializable]
  public class SpcfUnsupportedOperationException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfUnsupportedOperationException class.
    private const long serialVersionUID = 1L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfUnsupportedOperationException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Populates SerializationInfo for serialization.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Adds no fields of its own; the base type stores everything.
      base.GetObjectData(info, context);
    }
    #endregion Serialization

    /// <summary>
    /// Runs before the first instance is created, so the parameterless constructors never pass a
    /// null sMessage.
    /// </summary>
    static SpcfUnsupportedOperationException()
    {
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.UnsupportedOperation.Id);
    }
    
    public SpcfUnsupportedOperationException() : base(sMessage)
    {
    }

    /// <summary>
    /// The given message replaces the default text entirely.
    /// </summary>
    public SpcfUnsupportedOperationException(string message) : base(message)
    {
    }

    public SpcfUnsupportedOperationException(string message, Exception e) : base(message, e)
    {
    }

    public SpcfUnsupportedOperationException(Exception e) : base(e)
    {
    }

    /// <summary>
    /// The three ids go to the base together with the default message.
    /// </summary>
    public SpcfUnsupportedOperationException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfUnsupportedOperationException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfUnsupportedOperationException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfUnsupportedOperationException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        return SpcfPortabilityErrorEnum.UnsupportedOperation;
      }
    }

    static private string sMessage;
  }
}
