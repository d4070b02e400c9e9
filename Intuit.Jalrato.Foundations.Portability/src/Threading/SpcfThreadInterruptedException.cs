/*
 * Portability-module exception whose error id is ThreadInterruptedError. Like the other
 * portability exceptions, it loads its default message once for the type. It passes its id
 * arguments to SetExceptionCode, which ignores zeros. It adds no fields, so serialization is what
 * SpcfApplicationException writes and reads.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
    [Serializable]
    public class SpcfThreadInterruptedException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = 1723295126422184234L;

        public SpcfThreadInterruptedException(System.Runtime.Serialization.SerializationInfo info,
                                       System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        /// <summary>
        /// No fields exist at this level, so this only forwards to the base.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        /// <summary>
        /// Filled by the static constructor before any instance exists. The parameterless and
        /// id-only constructors pass it as the message.
        /// </summary>
        private static System.String sMessage;

        static SpcfThreadInterruptedException()
        {
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ThreadInterruptedError.Id);
        }

        public SpcfThreadInterruptedException():base(sMessage)
        {
        }

        public SpcfThreadInterruptedException(System.String message):base(message) 
        { 
        }
        public SpcfThreadInterruptedException(System.String message, System.Exception e):base(message,e) 
        { 
        }
        public SpcfThreadInterruptedException(System.Exception e):base(e) 
        { 
        }
        /// <summary>
        /// Example: (0, 0, 7) overrides only ModuleId, making it 7. ArchitectureId stays 100 and
        /// ApplicationId stays 0.
        /// </summary>
        public SpcfThreadInterruptedException(System.Int32 applicationId, 
                                              System.Int32 architectureId, 
                                              System.Int32 moduleId):base(sMessage, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfThreadInterruptedException(System.String message,
                                              System.Int32 applicationId, 
                                              System.Int32 architectureId, 
                                              System.Int32 moduleId):base(message, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfThreadInterruptedException(System.String message, 
                                              System.Exception e, 
                                              System.Int32 applicationId, 
                                              System.Int32 architectureId, 
                                              System.Int32 moduleId):base(message, e, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfThreadInterruptedException(System.Exception e, 
                                              System.Int32 applicationId, 
                                              System.Int32 architectureId, 
                                              System.Int32 moduleId):base(e, applicationId, architectureId, moduleId) 
        { 
        }
        /// <summary>
        /// Drives ErrorId, and through it OperationalId and ExceptionCode, unless OverrideErrorId
        /// is called.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                return SpcfPortabilityErrorEnum.ThreadInterruptedError;
            }

        }
    }
}
