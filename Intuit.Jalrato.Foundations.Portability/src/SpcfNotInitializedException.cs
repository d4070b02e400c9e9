/*
 * Defines the exception tied to the NotInitialized portability error. Unlike its sibling
 * exceptions, constructors taking a string treat it as an argument name and append it to the
 * cached default message, so no free-form message can be passed. Constructors without a string use
 * the default message unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
  [Serializable]
  public class SpcfNotInitializedException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfNotInitializedException class.
    private const long serialVersionUID = -8712876780626512124L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfNotInitializedException(SerializationInfo info, StreamingContext context) : base(info, context)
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

    static SpcfNotInitializedException()
    {
      // Runs before the first instance is created, so GetErrorMessage and the constructors always
      // find sMessage set.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.NotInitialized.Id);
    }

    public SpcfNotInitializedException() : base(sMessage)
    {
    }

    private static string GetErrorMessage(string argumentName)
    {
      // For argument name config, the result is the default message followed by " Argument:
      // config", with no closing period; a null name adds nothing after the label.
      return (sMessage + " Argument: " + argumentName);
    }

    public SpcfNotInitializedException(string argumentName) : base(GetErrorMessage(argumentName))
    {
    }

    /// <summary>
    /// The inner exception is passed along, while the message is still built from the argument
    /// name.
    /// </summary>
    public SpcfNotInitializedException(string argumentName, Exception e) : base(GetErrorMessage(argumentName), e)
    {
    }

    public SpcfNotInitializedException(Exception e) : base(e)
    {
    }

    /// <summary>
    /// Uses the default message without any argument label.
    /// </summary>
    public SpcfNotInitializedException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfNotInitializedException(string argumentName, int applicationId, int architectureId, int moduleId) : 
      base(GetErrorMessage(argumentName), applicationId, architectureId, moduleId)
    {
    }

    public SpcfNotInitializedException(string argumentName, Exception e, int applicationId, int architectureId, int moduleId) : 
      base(GetErrorMessage(argumentName), e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfNotInitializedException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        return SpcfPortabilityErrorEnum.NotInitialized;
      }
    }

    static private string sMessage;
  }
}
