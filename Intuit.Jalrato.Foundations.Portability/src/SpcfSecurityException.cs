using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// This class i used to throw a possible security exception.
	/// </summary>
    /// <remarks>
    /// Original API documentation:
	/// This class i used to throw a possible security exception.
    /// </remarks>
	[Serializable]
    public class SpcfSecurityException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// The value is fixed so that serialized instances of this exception stay compatible;
        /// changing it breaks reading of data written before the change.
        /// </summary>
        new private const long serialVersionUID = -6822032405953100660L;
        /// <summary>
        /// Filled once by the static constructor and shared by the constructors that take no
        /// message.
        /// </summary>
        private static string sMessage; 
        /// <summary>
        /// Set only by the constructor that takes an error enum; every other constructor leaves it
        /// null, so SpcfPortabilityError falls back to Security.
        /// </summary>
        private SpcfPortabilityErrorEnum errorEnum;

        /// <summary>
        /// The constructor
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// The constructor
        /// </remarks>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public SpcfSecurityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Sets with the target, info and context the arguments needed for serialization.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Sets with the target, info and context the arguments needed for serialization.
        /// </remarks>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing is added here; the base class writes all serialized state, and errorEnum is
            // not among it.
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Runs before any instance constructor, so sMessage is ready for the parameterless and
        /// id-only constructors.
        /// </summary>
        static SpcfSecurityException()
        {
            // The default message uses the Security id, which matches the fallback code when no
            // error enum is given.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.Security.Id);
        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        public SpcfSecurityException()
            : base(sMessage)
        {

        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="errorEnum">errorEnum</param>
        public SpcfSecurityException(string message, SpcfPortabilityErrorEnum errorEnum) : base(message)
        {
            // Lets a caller report a more specific error code than Security while keeping this
            // exception type.
            this.errorEnum = errorEnum;
        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        public SpcfSecurityException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="e">e</param>
        public SpcfSecurityException(string message, Exception e)
            : base(message, e)
        {

        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">e</param>
        public SpcfSecurityException(Exception e)
            : base(e)
        {

        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfSecurityException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
{
}

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="message">message</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfSecurityException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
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
        public SpcfSecurityException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the SpcfSecurityException class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Constructor
        /// </remarks>
        /// <param name="e">e</param>
        /// <param name="applicationId">applicationId</param>
        /// <param name="architectureId">architectureId</param>
        /// <param name="moduleId">moduleId</param>
        public SpcfSecurityException(Exception e, int applicationId, int architectureId, int moduleId)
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
                // A null errorEnum means no specific code was given, so the general Security code
                // is reported.
                if (null != errorEnum) return errorEnum;
                else return SpcfPortabilityErrorEnum.Security;
            }
        }
    }
}
