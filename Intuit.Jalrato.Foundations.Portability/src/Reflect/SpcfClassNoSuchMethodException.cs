using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// This class is used when no such a method exists.
    /// </summary>
    /// <remarks>
    /// Original API documentation:
    /// This class is used when no such a method exists.
    /// </remarks>
	[Serializable]
    public class SpcfClassNoSuchMethodException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// The value is fixed so that serialized instances of this exception stay compatible;
        /// changing it breaks reading of data written before the change.
        /// </summary>
        new private const long serialVersionUID = -9136992462367457393L;
        /// <summary>
        /// Filled once by the static constructor and shared by the constructors that take no
        /// message.
        /// </summary>
        private static string sMessage;

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public SpcfClassNoSuchMethodException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Sets with the SpcfClassNoSuchMethodException's target, info and context the arguments needed for serialization.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Sets with the SpcfClassNoSuchMethodException's target, info and context the arguments needed for serialization.
        /// </remarks>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing is added here; all serialized state lives in the base class.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Runs before any instance constructor, so sMessage is ready when the parameterless and
        /// id-only constructors hand it to the base.
        /// </summary>
        static SpcfClassNoSuchMethodException()
        {
            // The default message comes from the NoSuchMethod id, keeping the text and the code
            // from SpcfPortabilityError in step.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.NoSuchMethod.Id);
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The default constructor
        /// </remarks>
        public SpcfClassNoSuchMethodException()
            : base(sMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="message">message</param>
        public SpcfClassNoSuchMethodException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="e">e</param>
        public SpcfClassNoSuchMethodException(string message, Exception e)
            : base(message, e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="e">e</param>
        public SpcfClassNoSuchMethodException(Exception e)
            : base(e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfClassNoSuchMethodException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfClassNoSuchMethodException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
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
        public SpcfClassNoSuchMethodException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfClassNoSuchMethodException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">e</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfClassNoSuchMethodException(Exception e, int applicationId, int architectureId, int moduleId)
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
                // Ties this exception to the NoSuchMethod error code whatever message the caller
                // passed.
                return SpcfPortabilityErrorEnum.NoSuchMethod;
            }
        }
    }
}
