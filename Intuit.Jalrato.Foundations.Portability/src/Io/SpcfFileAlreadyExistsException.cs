/*
 * Defines the exception tied to the FileAlreadyExists portability error. A static constructor
 * fetches the default message once per type. Each constructor that takes no message text passes
 * that cached text to the base. The rest forward their message, inner exception and application,
 * architecture and module ids unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
  /// <summary>
  /// The attribute is not inherited from the base type, so it is repeated here. Together with the
  /// (info, context) constructor, it lets formatter-based serialization rebuild the exception.
  /// </summary>
  [Serializable]
  public class SpcfFileAlreadyExistsException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfFileAlreadyExistsException class.
    private const long serialVersionUID = 783375553653853373L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfFileAlreadyExistsException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Populates SerializationInfo for serialization.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The class keeps no serialized state of its own, so only the base writes data.
      base.GetObjectData(info, context);
    }
    #endregion Serialization

    static SpcfFileAlreadyExistsException()
    {
      // Runs once, before the first instance is built, so sMessage is set before any constructor
      // passes it to the base.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.FileAlreadyExists.Id);
    }
    
    public SpcfFileAlreadyExistsException() : base(sMessage)
    {
    }

    public SpcfFileAlreadyExistsException(string message) : base(message)
    {
    }

    public SpcfFileAlreadyExistsException(string message, Exception e) : base(message, e)
    {
    }

    public SpcfFileAlreadyExistsException(Exception e) : base(e)
    {
    }

    public SpcfFileAlreadyExistsException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfFileAlreadyExistsException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfFileAlreadyExistsException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfFileAlreadyExistsException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        return SpcfPortabilityErrorEnum.FileAlreadyExists;
      }
    }

    static private string sMessage;
  }
}
