using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// This class represents a SpcfPortabilityException that is thrown when a given type string representation is invalid.
    /// </summary>
    /// <remarks>
    /// Original API documentation:
    /// This class represents a SpcfPortabilityException that is thrown when a given type string representation is invalid
    /// </remarks>
	[Serializable]
    public class SpcfInvalidTypeStringException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// The value is fixed so that serialized instances of this exception stay compatible;
        /// changing it breaks reading of data written before the change.
        /// </summary>
        new private const long serialVersionUID = 2133182069117177224L;
        /// <summary>
        /// Filled once by the static constructor and shared by every constructor that takes no
        /// message.
        /// </summary>
        private static string sMessage;

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public SpcfInvalidTypeStringException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Sets with the SpcfInvalidTypeStringException's target, info and context the arguments needed for serialization.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Sets with the SpcfInvalidTypeStringException's target, info and context the arguments needed for serialization.
        /// </remarks>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing is added here; all serialized state lives in the base class.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Runs before any instance constructor, so sMessage is set before the parameterless and
        /// id-only constructors pass it to the base.
        /// </summary>
        static SpcfInvalidTypeStringException()
        {
            // The default message is looked up by the id of InvalidTypeString, so it always
            // matches the code reported by SpcfPortabilityError.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.InvalidTypeString.Id);
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        public SpcfInvalidTypeStringException()
            : base(sMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        public SpcfInvalidTypeStringException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="e">e</param>
        public SpcfInvalidTypeStringException(string message, Exception e)
            : base(message, e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">e</param>
        public SpcfInvalidTypeStringException(Exception e)
            : base(e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfInvalidTypeStringException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfInvalidTypeStringException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="e">e</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfInvalidTypeStringException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfInvalidTypeStringException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">e</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfInvalidTypeStringException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// <see cref="SpcfPortabilityModuleException.SpcfPortabilityError"/>
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                // Ties this exception to the InvalidTypeString error code whatever message the
                // caller passed.
                return SpcfPortabilityErrorEnum.InvalidTypeString;
            }
        }
    }
}
