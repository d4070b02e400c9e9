using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Exception that pops up when page or some other module is initialized and it should not be.
    /// </summary>
	[Serializable]
    public class SpcfAlreadyInitializedException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// This constant is not read anywhere in the code shown.
        /// </summary>
        private const long serialVersionUID = -1706689740872001907L;
        /// <summary>
        /// The default message is looked up once, when the class is first loaded. The constructors
        /// that take a string use it as a prefix and add the argument name after it.
        /// </summary>
        private static String sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.AlreadyInitialized.Id);

        /// <summary>
        /// Exception serialization info
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public SpcfAlreadyInitializedException ( SerializationInfo info, StreamingContext context ) : base ( info , context ) 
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

		private static String GetErrorMessage(String argumentName) 
		{
			// For example, the argument name "page" gives the default message followed by "
			// Argument: page".
			return sMessage + " Argument: " + argumentName;
		}


        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        public SpcfAlreadyInitializedException()
            : base(sMessage)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="argumentName"></param>
        public SpcfAlreadyInitializedException(String argumentName)
            : base(GetErrorMessage(argumentName))
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="argumentName"></param>
        /// <param name="e"></param>
        public SpcfAlreadyInitializedException(String argumentName, Exception e)
            : base(GetErrorMessage(argumentName), e)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="e"></param>
        public SpcfAlreadyInitializedException(Exception e)
            : base(e)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfAlreadyInitializedException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="argumentName"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfAlreadyInitializedException(String argumentName, int applicationId, int architectureId, int moduleId)
            : base(GetErrorMessage(argumentName), applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="argumentName"></param>
        /// <param name="e"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfAlreadyInitializedException(String argumentName, Exception e, int applicationId, int architectureId, int moduleId)
            : base(GetErrorMessage(argumentName), e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Constructs a core identifier exception object.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="applicationId"></param>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        public SpcfAlreadyInitializedException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Returns error description.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                // Each subclass reports its own error enum, which ties the exception to its error
                // id.
                return SpcfPortabilityErrorEnum.AlreadyInitialized;
            }
        }
    }
}
