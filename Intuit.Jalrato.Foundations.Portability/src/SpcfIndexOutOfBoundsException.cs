/*
 * Defines the exception tied to the IndexOutOfBounds portability error. The parameterless and
 * ids-only constructors use a default message loaded once per type. The others pass caller text,
 * an inner exception or both, with optional application, architecture and module ids, straight to
 * the base.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
  [Serializable]
  public class SpcfIndexOutOfBoundsException : SpcfPortabilityModuleException
  {
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfIndexOutOfBoundsException class.
    private const long serialVersionUID = -4751072765992689564L;

    /// <summary>
    /// This constructor is required by serialization support, which reconstructs 
    /// an exception.
    /// </summary>
    public SpcfIndexOutOfBoundsException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }

    /// <summary>
    /// Populates SerializationInfo for serialization.
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Nothing beyond the base state is added to the serialization data.
      base.GetObjectData(info, context);
    }
    #endregion Serialization

    static SpcfIndexOutOfBoundsException()
    {
      // Executed once before any instance is created or static member is used, so constructors
      // that pass sMessage never see it unset.
      sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.IndexOutOfBounds.Id);
    }
    
    public SpcfIndexOutOfBoundsException() : base(sMessage)
    {
    }

    public SpcfIndexOutOfBoundsException(string message) : base(message)
    {
    }

    public SpcfIndexOutOfBoundsException(string message, Exception e) : base(message, e)
    {
    }

    public SpcfIndexOutOfBoundsException(Exception e) : base(e)
    {
    }

    public SpcfIndexOutOfBoundsException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
    {
    }

    public SpcfIndexOutOfBoundsException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
    {
    }

    public SpcfIndexOutOfBoundsException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
    {
    }

    public SpcfIndexOutOfBoundsException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
    {
    }

    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
      get
      {
        // Reports the same error kind whose Id chose the default message, keeping the two
        // consistent.
        return SpcfPortabilityErrorEnum.IndexOutOfBounds;
      }
    }

    /// <summary>
    /// Set only by the static constructor and shared by all instances of this type.
    /// </summary>
    static private string sMessage;
  }
}
