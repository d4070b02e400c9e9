using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
  /// <summary>
  /// Reports the InvocationTarget portability error: a member invoked through reflection threw,
  /// and that exception is the inner exception. Its default message is looked up from that
  /// error's id.
  /// </summary>
  [Serializable]
  public class SpcfInvocationTargetException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfInvocationTargetException class.
    private const long serialVersionUID = 1L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfInvocationTargetException(SerializationInfo info, StreamingContext context) : base(info, context)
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
    static SpcfInvocationTargetException()
    {
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.InvocationTarget.Id);
    }
    
    public SpcfInvocationTargetException() : base(sMessage)
    {
    }

    /// <summary>
    /// The given message replaces the default text entirely.
    /// </summary>
    public SpcfInvocationTargetException(string message) : base(message)
    {
    }

    public SpcfInvocationTargetException(string message, Exception e) : base(message, e)
    {
    }

    public SpcfInvocationTargetException(Exception e) : base(e)
    {
    }

    /// <summary>
    /// The three ids go to the base together with the default message.
    /// </summary>
    public SpcfInvocationTargetException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfInvocationTargetException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfInvocationTargetException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfInvocationTargetException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        return SpcfPortabilityErrorEnum.InvocationTarget;
      }
    }

    static private string sMessage;
  }
}
