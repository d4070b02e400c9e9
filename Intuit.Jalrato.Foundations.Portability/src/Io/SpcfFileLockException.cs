/*
 * Defines the exception for file-lock errors in the portability module. It inherits all id
 * handling from SpcfPortabilityModuleException, reports FileLock as its error id, and loads a
 * default message from the resources once for the type. An instance created with new
 * SpcfFileLockException() sets no override, so its ExceptionCode comes out as 0.100.<Portability
 * module id>.<FileLock id>.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    [Serializable]
    public class SpcfFileLockException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = -813230748662897403L;

        public SpcfFileLockException(System.Runtime.Serialization.SerializationInfo info,
                                       System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Loaded once by the static constructor. Every constructor without a message argument
        /// passes this text to the base class.
        /// </summary>
        private static System.String sMessage;

        static SpcfFileLockException()
        {
            // The static constructor runs before the first instance is built, so sMessage is
            // already set when any instance constructor passes it up.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.FileLock.Id);
        }

        public SpcfFileLockException():base(sMessage) 
        { 
        }
        public SpcfFileLockException(System.String message):base(message) 
        { 
        }
        public SpcfFileLockException(System.String message, System.Exception e):base(message,e) 
        { 
        }
        public SpcfFileLockException(System.Exception e):base(e) 
        { 
        }
        /// <summary>
        /// SetExceptionCode skips a zero for any of the three ids, so that id keeps the value
        /// derived from the type.
        /// </summary>
        public SpcfFileLockException(System.Int32 applicationId, 
                                     System.Int32 architectureId, 
                                     System.Int32 moduleId):base(sMessage, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfFileLockException(System.String message,
                                     System.Int32 applicationId, 
                                     System.Int32 architectureId, 
                                     System.Int32 moduleId):base(message, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfFileLockException(System.String message, 
                                     System.Exception e,
                                     System.Int32 applicationId, 
                                     System.Int32 architectureId, 
                                     System.Int32 moduleId):base(message, e, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfFileLockException(System.Exception e,
                                     System.Int32 applicationId, 
                                     System.Int32 architectureId, 
                                     System.Int32 moduleId):base(e, applicationId, architectureId, moduleId) 
        { 
        }

        /// <summary>
        /// ErrorIdForDefiningType in the base class reads this value. Through it, so do ErrorId,
        /// OperationalId and ExceptionCode whenever no error id override is set.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                return SpcfPortabilityErrorEnum.FileLock;
            }

        }
    }
}
