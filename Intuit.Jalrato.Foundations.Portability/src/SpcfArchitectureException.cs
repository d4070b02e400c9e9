/*
 * Abstract base for architecture-layer exceptions. It fixes the architecture id and derives the
 * module id from a module enum that each subclass names. It keeps the full constructor set of
 * SpcfApplicationException and adds no state, so serialization passes straight through. Overrides
 * made through the id constructors or the Override methods still take precedence over these
 * defaults.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Generic exception class for architecture exceptions to extend. This acts
    /// as the base exception class for architecture exceptions. Architecture
    /// exceptions are found in the architecture layer and should extend this class
    /// instead of SpcfApplicationException.
    /// 
    /// </summary>
    [Serializable]
    abstract public class SpcfArchitectureException : SpcfApplicationException
    {
        private const long serialVersionUID = 5488048048149393845L;

        /// <summary>
        /// Subclasses name their module here, and ModuleIdForDefiningType reads its Id.
        /// </summary>
        abstract protected SpcfArchitectureModuleEnum SpcfArchitectureModule
        {
            get;
        }
        /// <summary>
        /// Default architecture id that every subclass reports unless ArchitectureId is overridden.
        /// </summary>
        private const System.Int32 ArchitectureIdForDefiningTypeConst = 100;

        public SpcfArchitectureException(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// This level has no extra fields, so only the base data is written.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public SpcfArchitectureException()
        {
        }

        public SpcfArchitectureException(System.String message) : base(message)
        {
        }

        public SpcfArchitectureException(System.String message, System.Exception e) : base(message, e)
        {
        }

        public SpcfArchitectureException(System.Exception e) : base(e)
        {
        }

        public SpcfArchitectureException(System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId) : base(applicationId, architectureId, moduleId)
        {
        }

        public SpcfArchitectureException(System.String message,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId) : base(message,applicationId, architectureId, moduleId)
        {
        }

        public SpcfArchitectureException(System.String message,
                System.Exception e,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId) : base(message,e,applicationId, architectureId, moduleId)
        {
        }

        public SpcfArchitectureException(System.Exception e,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId) : base(e,applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Read only when no module id override is set. SpcfPortabilityModuleException supplies
        /// Portability here.
        /// </summary>
        protected override System.Int32 ModuleIdForDefiningType
        {
            get
            {
                return SpcfArchitectureModule.Id;
            }

        }
        /// <summary>
        /// Example: an instance created with architectureId 0 reports ArchitectureId 100, because
        /// SetExceptionCode skips zero.
        /// </summary>
        protected override System.Int32 ArchitectureIdForDefiningType
        {
            get
            {
                return ArchitectureIdForDefiningTypeConst;
            }

        }
    }
}
