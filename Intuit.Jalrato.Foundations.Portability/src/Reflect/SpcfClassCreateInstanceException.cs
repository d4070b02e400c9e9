/*
 * Exception raised for the ClassCreateInstance entry of SpcfPortabilityErrorEnum. The default
 * message for that entry is resolved once in a static constructor and used by the constructors
 * that take no message. The other constructors pass their message, inner exception and
 * application, architecture and module ids straight to SpcfPortabilityModuleException, which also
 * handles serialization.
 */
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    
[System.Serializable]
public class SpcfClassCreateInstanceException: SpcfPortabilityModuleException {
    private const long serialVersionUID = 3200597002484437327L;
    /// <summary>
    /// Filled once by the static constructor and shared by all instances.
    /// </summary>
    private static string sMessage;

    /// <summary>
    /// Needed by .NET runtime serialization to restore the exception.
    /// </summary>
    public SpcfClassCreateInstanceException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public override void  GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
    }

    /// <summary>
    /// Runs before the first construction, so sMessage is ready for the message-less constructors.
    /// </summary>
    static SpcfClassCreateInstanceException() {
        sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ClassCreateInstance.Id);
    }
    public SpcfClassCreateInstanceException() : base(sMessage) {
    }

    public SpcfClassCreateInstanceException(string message) : base(message) {
    }

    public SpcfClassCreateInstanceException(string message, System.Exception e) : base(message,e) {
    }

    public SpcfClassCreateInstanceException(System.Exception e) : base(e) {
    }
    /// <summary>
    /// Pairs the default message with the three ids.
    /// </summary>
    public SpcfClassCreateInstanceException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId) {
    }

    public SpcfClassCreateInstanceException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
    }

    public SpcfClassCreateInstanceException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message,e, applicationId, architectureId, moduleId) {
    }

    public SpcfClassCreateInstanceException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
    }

    /// <summary>
    /// Identifies the error entry for the base class.
    /// </summary>
    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
        get { return SpcfPortabilityErrorEnum.ClassCreateInstance; }
    }
}
}
