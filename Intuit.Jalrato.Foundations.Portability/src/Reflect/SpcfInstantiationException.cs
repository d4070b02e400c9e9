using System;
using System.Runtime.Serialization;


namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// Exception that goes with class instantiation failure.
    /// </summary>
	[Serializable]
    public class SpcfInstantiationException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// This constant is not read anywhere in the code shown.
        /// </summary>
        private const long serialVersionUID = 8367516769617768058L;
        /// <summary>
        /// The default message is looked up once, by error id, when the class is first loaded.
        /// </summary>
        private static String sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ClassCreateInstance.Id);
        
        /// <summary>
        /// Constructs exception serialization info.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public SpcfInstantiationException ( SerializationInfo info, StreamingContext context ) : base ( info , context ) 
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
        /// <param name="e"></param>
        public SpcfInstantiationException(Exception e)
            : base(e)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="message"></param>
        public SpcfInstantiationException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfInstantiationException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Retrieves error's description.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // The message above is looked up by ClassCreateInstance, but the error reported here
            // is Instantiation.
            get {return SpcfPortabilityErrorEnum.Instantiation;}
        }
    }
}
