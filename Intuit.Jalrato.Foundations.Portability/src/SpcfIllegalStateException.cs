using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// This class represents a SpcfPortabilityException that is thrown when a method has been invoked
    /// at an illegal or inappropriate time.
    /// </summary>
    /// <remarks>
    /// Original API documentation:
    /// This class represents a SpcfPortabilityException that is thrown when a method has been invoked at an
    /// illegal or inappropriate time.
    /// </remarks>
	[Serializable]
    public class SpcfIllegalStateException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// The value is fixed so that serialized instances of this exception stay compatible;
        /// changing it breaks reading of data written before the change.
        /// </summary>
        new private const long serialVersionUID = 5252717068877776532L;
        /// <summary>
        /// Filled once by the static constructor and shared by the constructors that take no
        /// message.
        /// </summary>
        private static string sMessage;
        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="info">the object that holds the serialized data</param>
        /// <param name="context">the contextual information about the source or destination of the exception</param>
        public SpcfIllegalStateException(SerializationInfo info, StreamingContext context)
            : base (info, context)
        {
        }
        /// <summary>
        /// The SpcfIllegalStateException's target, info and context the arguments needed for serialization.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Sets with the IllegalStateException's target, info and context the arguments needed for serialization.
        /// </remarks>
        /// <param name="info">the object that holds the serialized data</param>
        /// <param name="context">the contextual information about the source or destination of the exception</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing is added here; all serialized state lives in the base class.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Runs before any instance constructor, so sMessage is set before the parameterless and
        /// id-only constructors pass it on.
        /// </summary>
        static SpcfIllegalStateException()
        {
            // The default message is looked up by the IllegalState id, so the text matches the
            // code from SpcfPortabilityError.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.IllegalState.Id);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        public SpcfIllegalStateException() : base(sMessage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">the message that explains the exception.</param>
        public SpcfIllegalStateException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">the message.</param>
        /// <param name="e">the exception.</param>
        public SpcfIllegalStateException(string message, Exception e) : base(message, e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">the exception.</param>
        public SpcfIllegalStateException(Exception e) : base(e)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class with the IDs supplied. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfIllegalStateException(int applicationId, int architectureId, int moduleId) :
            base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class with the IDs supplied. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">the message that explains the exception.</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfIllegalStateException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class with the IDs supplied. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">the specified detail message</param>
        /// <param name="e">the exception</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfIllegalStateException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfIllegalStateException"/> class with the IDs supplied. 
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">the exception</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfIllegalStateException(Exception e, int applicationId, int architectureId, int moduleId)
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
                // Ties this exception to the IllegalState error code whatever message the caller
                // passed.
                return SpcfPortabilityErrorEnum.IllegalState;
            }
        }
    }
}
