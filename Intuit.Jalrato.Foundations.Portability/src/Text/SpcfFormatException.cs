/*
 * Defines the exception tied to the Format portability error. It is raised with a default message
 * fetched once per type or with caller-supplied text. Its constructors cover each mix of message,
 * inner exception and the three ids, forwarding them to the base unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
  /// <summary>
  /// Needed on this class itself because the attribute is not inherited; the (info, context)
  /// constructor completes the serialization support.
  /// </summary>
  [Serializable]
  public class SpcfFormatException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfFormatException class.
    private const long serialVersionUID = 7667415244563555564L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfFormatException(SerializationInfo info, StreamingContext context) : base(info, context)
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

    static SpcfFormatException()
    {
      // The default text is looked up by the Format error Id once, before any constructor that
      // passes sMessage runs.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.Format.Id);
    }

    public SpcfFormatException() : base(sMessage)
    {
    }

    public SpcfFormatException(string message) : base(message)
    {
    }

    public SpcfFormatException(string message, Exception e) : base(message, e)
    {
    }

    public SpcfFormatException(Exception e) : base(e)
    {
    }

    /// <summary>
    /// With only ids given, the message is the cached default.
    /// </summary>
    public SpcfFormatException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfFormatException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfFormatException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfFormatException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        // Matches the Id used for the default message.
        return SpcfPortabilityErrorEnum.Format;
      }
    }

    static private string sMessage;
  }
}
