/*
 * Exception raised for the ConcurrentModification entry of SpcfPortabilityErrorEnum. A static
 * constructor resolves the default message for that entry once. Constructors without a message
 * argument pass that text to the base class, and the others forward their message, inner exception
 * and the three ids unchanged. A serialization constructor and GetObjectData delegate to
 * SpcfPortabilityModuleException.
 */
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    
[System.Serializable]
public class SpcfConcurrentModificationException: SpcfPortabilityModuleException {
    private const long serialVersionUID = -648566403351849094L;
    /// <summary>
    /// Default message shared by all instances, filled once by the static constructor before any
    /// constructor runs.
    /// </summary>
    private static string sMessage;

    /// <summary>
    /// Required by .NET runtime serialization to rebuild the exception from stored data.
    /// </summary>
    public SpcfConcurrentModificationException(SerializationInfo info, StreamingContext context) : base(info, context) { }

    public override void  GetObjectData(SerializationInfo info, StreamingContext context)
    {
        base.GetObjectData(info, context);
    }
    /// <summary>
    /// Runs before the first instance is created, so sMessage is set by the time the parameterless
    /// and id-only constructors read it.
    /// </summary>
    static SpcfConcurrentModificationException() {
        sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ConcurrentModification.Id);
    }
    public SpcfConcurrentModificationException() : base(sMessage) {
    }

    public SpcfConcurrentModificationException(string message) : base(message) {
    }

    public SpcfConcurrentModificationException(string message, System.Exception e) : base(message,e) {
    }

    public SpcfConcurrentModificationException(System.Exception e) : base(e) {
    }
    /// <summary>
    /// Uses the default message together with the application, architecture and module ids.
    /// </summary>
    public SpcfConcurrentModificationException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId) {
    }

    public SpcfConcurrentModificationException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
    }

    public SpcfConcurrentModificationException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message,e, applicationId, architectureId, moduleId) {
    }

    public SpcfConcurrentModificationException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
    }

    /// <summary>
    /// Tells the base class which error entry this exception represents.
    /// </summary>
    protected override SpcfPortabilityErrorEnum SpcfPortabilityError
    {
        get { return SpcfPortabilityErrorEnum.ConcurrentModification; }
    }
}
}
