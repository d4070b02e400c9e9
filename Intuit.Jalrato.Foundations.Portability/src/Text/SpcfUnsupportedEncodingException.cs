/*
 * Defines the exception tied to the UnsupportedEncoding portability error. The static constructor
 * loads a default message once, and the parameterless and ids-only constructors reuse it. The
 * remaining constructors forward caller text and inner exceptions, with or without application,
 * architecture and module ids, to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
  [Serializable]
  public class SpcfUnsupportedEncodingException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfUnsupportedEncodingException class.
    private const long serialVersionUID = 3886523553316247897L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfUnsupportedEncodingException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Populates SerializationInfo for serialization.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // This class adds no fields, so serialization stores only what the base writes.
      base.GetObjectData(info, context);
    }
    #endregion Serialization

    static SpcfUnsupportedEncodingException()
    {
      // The runtime runs this before the first instance is made, which keeps sMessage set for the
      // constructors below.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.UnsupportedEncoding.Id);
    }
    
    public SpcfUnsupportedEncodingException() : base(sMessage)
    {
    }

    public SpcfUnsupportedEncodingException(string message) : base(message)
    {
    }

    public SpcfUnsupportedEncodingException(string message, Exception e) : base(message, e)
    {
    }

    /// <summary>
    /// Only the inner exception is forwarded; the base class decides which message results.
    /// </summary>
    public SpcfUnsupportedEncodingException(Exception e) : base(e)
    {
    }

    public SpcfUnsupportedEncodingException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfUnsupportedEncodingException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfUnsupportedEncodingException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfUnsupportedEncodingException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        return SpcfPortabilityErrorEnum.UnsupportedEncoding;
      }
    }

    /// <summary>
    /// Static and written only in the static constructor, so all instances share one default
    /// message.
    /// </summary>
    static private string sMessage;
  }
}
