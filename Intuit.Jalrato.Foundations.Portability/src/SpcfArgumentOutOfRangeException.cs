/*
 * Defines the out-of-range argument exception, a kind of illegal-argument exception tied to the
 * ArgumentOutOfRange portability error. Its constructors either pass the cached default message
 * alone or build a message that names the argument and its value.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
  [Serializable]
  public class SpcfArgumentOutOfRangeException : SpcfIllegalArgumentException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfArgumentOutOfRangeException class.
    private const long serialVersionUID = 1332131285475222117L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfArgumentOutOfRangeException(SerializationInfo info, StreamingContext context) : base(info, context)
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

    static SpcfArgumentOutOfRangeException()
    {
      // The static constructor runs before the first instance is created, so every constructor
      // sees sMessage already set.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ArgumentOutOfRange.Id);
    }

    private static string GetErrorMessage(string argumentName, object argumentValue)
    {
      // For argument name count and value -1, the result is the default message followed by "
      // Argument: count Value: -1."; a null name or value is concatenated as an empty string.
      return (sMessage + " Argument: " + argumentName + " Value: " + argumentValue + ".");
    }

    public SpcfArgumentOutOfRangeException(string argumentName, string argumentValue) : base(GetErrorMessage(argumentName, argumentValue))
    {
    }

    public SpcfArgumentOutOfRangeException() : base(sMessage)
    {
    }

    /// <summary>
    /// The ids are forwarded to the base together with the composed message, not the bare default
    /// one.
    /// </summary>
    public SpcfArgumentOutOfRangeException(string argumentName, string argumentValue, int applicationId, int architectureId, int moduleId) :
      base(GetErrorMessage(argumentName, argumentValue), applicationId, architectureId, moduleId)
    {
    }

    public SpcfArgumentOutOfRangeException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        return SpcfPortabilityErrorEnum.ArgumentOutOfRange;
      }
    }

    static private string sMessage;
  }
}
