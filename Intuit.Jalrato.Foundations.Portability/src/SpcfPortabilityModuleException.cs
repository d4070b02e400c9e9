/*
 * Abstract base for portability-module exceptions. It fixes the module to Portability and takes
 * the error id from the SpcfPortabilityErrorEnum that each subclass returns. GetDefaultMessage
 * loads the default text for an error id, and the concrete exceptions call it from their static
 * constructors. With the architecture default of 100, an instance without overrides has
 * ExceptionCode 0.100.<Portability id>.<error id>.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Generic exception class for portability-specific exceptions to extend. This acts
    /// as the base exception class for architecture exceptions. Architecture
    /// exceptions are found in the architecture layer and should extend this class
    /// instead of <see cref="SpcfApplicationException"/> .
    /// 
    /// </summary>
    [Serializable]
    abstract public class SpcfPortabilityModuleException : SpcfArchitectureException
    {
        private const long serialVersionUID = 1L;

        /// <summary>
        /// Each concrete subclass returns its own value, and ErrorIdForDefiningType reads its Id.
        /// </summary>
        abstract protected SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get;
        }

        public SpcfPortabilityModuleException(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public SpcfPortabilityModuleException():base() 
        {
        }

        public SpcfPortabilityModuleException(System.String message):base(message) 
        {
        }

        public SpcfPortabilityModuleException(System.String message, System.Exception e):base(message,e) 
        {
        }

        public SpcfPortabilityModuleException(System.Exception e):base(e) 
        {
        }

        public SpcfPortabilityModuleException(System.Int32 applicationId,
                                              System.Int32 architectureId,
                                              System.Int32 moduleId):base(applicationId, architectureId, moduleId)
        {
        }

        public SpcfPortabilityModuleException(System.String message,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId):base(message,applicationId, architectureId, moduleId) 
        {
        }

        public SpcfPortabilityModuleException(System.String message,
                System.Exception e,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId):base(message,e,applicationId, architectureId, moduleId) 
        {
        }

        public SpcfPortabilityModuleException(System.Exception e,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId):base(e,applicationId, architectureId, moduleId) 
        {
        }

        /// <summary>
        /// Any exception while resolving the resource type, building the assembly name or reading
        /// the string is caught and turned into a fallback message that includes the exception's
        /// text.
        /// </summary>
        public static System.String GetDefaultMessage(System.Int32 messageId)
        {
            // The resource key is the id written in decimal, so 12 becomes "12".
            System.String id = ""+messageId;
            System.String message;
            try
            {
                // The resource type name goes through SpcfPortabilityResolver first. The resource
                // manager is then created from that name and this assembly's full name.
                System.String resourceClassName = SpcfPortabilityResolver.TranslateTypeFullName("com.intuit.jalrato.foundations.portability.SpcfPortabilityExceptionStrings");
                System.String assemblyFullName = SpcfClass.CreateAssemblyFullName("Intuit.Jalrato.Foundations.Portability", typeof(SpcfPortabilityModuleException));
                SpcfResourceManager resourceManager = SpcfResourceManager.CreateInstance(resourceClassName, assemblyFullName);
                message = resourceManager.GetString(id);
            }	
            catch (System.Exception e) 
            {
                // This method is called from the subclasses' static constructors. Returning a
                // fallback here keeps an exception from escaping their type initialization.
                message = "Could not retrieve exception message from SpcfPortabilityExceptionStrings due to the following error:"+e.Message;
            }
            return message;
        }

        protected override System.Int32 ErrorIdForDefiningType
        {
            get
            {
                return SpcfPortabilityError.Id;
            }

        }
        /// <summary>
        /// SpcfArchitectureException.ModuleIdForDefiningType reads this when no module override is
        /// set.
        /// </summary>
        protected override SpcfArchitectureModuleEnum SpcfArchitectureModule
        {
            get
            {
                return SpcfArchitectureModuleEnum.Portability;
            }

        }
    }
}
