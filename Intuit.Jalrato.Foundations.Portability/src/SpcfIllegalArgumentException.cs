/*
 * Exception for an invalid argument in the portability module, and the parent of
 * SpcfArgumentNullException. It reports IllegalArgument as its error id through
 * SpcfPortabilityError. Constructors given no message use the default text loaded from the
 * resources once for the type.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    [Serializable]
    public class SpcfIllegalArgumentException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = 1646010767094118449L;

        public SpcfIllegalArgumentException(System.Runtime.Serialization.SerializationInfo info,
                                       System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Set by the static constructor and read by the parameterless and id-only constructors.
        /// </summary>
        private static System.String sMessage;

        static SpcfIllegalArgumentException()
        {
            // Static constructors run before the first instance, so sMessage is ready when any
            // constructor passes it up. SpcfArgumentNullException has its own static field and
            // constructor, so each type loads its own text.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.IllegalArgument.Id);
        }

        public SpcfIllegalArgumentException():base(sMessage) 
        { 
        }
        public SpcfIllegalArgumentException(System.String message):base(message) 
        { 
        }
        public SpcfIllegalArgumentException(System.String message, System.Exception e):base(message,e) 
        { 
        }
        public SpcfIllegalArgumentException(System.Exception e) :base(e) 
        { 
        }
        /// <summary>
        /// SetExceptionCode ignores zero ids, so passing 0, 0, 0 gives the same result as the
        /// parameterless constructor.
        /// </summary>
        public SpcfIllegalArgumentException(System.Int32 applicationId, 
                                            System.Int32 architectureId, 
                                            System.Int32 moduleId):base(sMessage, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfIllegalArgumentException(System.String message,
                                            System.Int32 applicationId, 
                                            System.Int32 architectureId, 
                                            System.Int32 moduleId):base(message, applicationId, architectureId, moduleId) 
        {
        }
        public SpcfIllegalArgumentException(System.String message, 
                                            System.Exception e,
                                            System.Int32 applicationId, 
                                            System.Int32 architectureId, 
                                            System.Int32 moduleId):base(message, e,applicationId, architectureId, moduleId) 
        {
        }
        public SpcfIllegalArgumentException(System.Exception e,
                                            System.Int32 applicationId, 
                                            System.Int32 architectureId, 
                                            System.Int32 moduleId):base(e, applicationId, architectureId, moduleId) 
        { 
        }

        /// <summary>
        /// SpcfArgumentNullException overrides this again with ArgumentNull.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                return SpcfPortabilityErrorEnum.IllegalArgument;
            }

        }
    }
}
