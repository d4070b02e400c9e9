using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{

    /// <summary>
    /// Represents exception that pops up when feature is not implemented with respect to currently used component.
    /// </summary>
	[Serializable]
    public class SpcfNotImplementedException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// This constant is not read anywhere in the code shown.
        /// </summary>
        private const long serialVersionUID = 6267926818415752465L;
        /// <summary>
        /// The default message is looked up once, by error id, when the class is first loaded, and
        /// is shared by every constructor that takes no message.
        /// </summary>
        private static String sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.NotImplemented.Id);

        
        /// <summary>
        /// Constructs exception serialization info.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public SpcfNotImplementedException ( SerializationInfo info, StreamingContext context ) : base ( info , context ) 
		{
		}

        
        /// <summary>
        /// Sets exception serialization info.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public override void GetObjectData ( SerializationInfo info, StreamingContext context )
		{
			// This class adds no fields of its own, so the base data is all that needs to be
			// serialized.
			base.GetObjectData ( info, context );
		}

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        public SpcfNotImplementedException()
            : base(sMessage)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="message"></param>
        public SpcfNotImplementedException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="e"></param>
        public SpcfNotImplementedException(String message, Exception e)
            : base(message, e)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="e"></param>
        public SpcfNotImplementedException(Exception e)
            : base(e)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfNotImplementedException(int applicationId, int architectureId, int moduleId) 
            : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfNotImplementedException(String message, int applicationId, int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="e"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfNotImplementedException(String message, Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfNotImplementedException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Retrieves error's description.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // Each subclass reports its own error enum, which ties the exception to its error id.
            get {return SpcfPortabilityErrorEnum.NotImplemented;}
        }
    }

}
