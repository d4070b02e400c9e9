using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{	
    /// <summary>
    /// Thrown when reading at or past the logical end of a stream.
    /// </summary>
    [Serializable]
    public class SpcfEofException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = -89831086393904910L;        
        /// <summary>
        /// Filled once by the static constructor, so every default-message constructor shares the
        /// message for the Eof error id.
        /// </summary>
        private static string sMessage;        

        /// <summary>
        /// Deserialization constructor that the serialization framework needs to rebuild the
        /// exception.
        /// </summary>
        public SpcfEofException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        static SpcfEofException()
        {
            SpcfEofException.sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.Eof.Id);            
        }

		/// <summary>Default constructor with default error message.</summary>
		public SpcfEofException() : base(SpcfEofException.sMessage) { }

		/// <summary>Constructor with the given error message.</summary>
		/// <param name="message">The error message.</param>
		public SpcfEofException(String message) : base(message) { }

		/// <summary>Constructor with the given error message and inner exception.</summary>
		/// <param name="message">The error message.</param>
		/// <param name="e">Inner exception from which to create this exception.</param>
		public SpcfEofException(String message, System.Exception e) : base(message, e) { }

		/// <summary>Constructor with the default error message and inner exception.</summary>
		/// <param name="e">Inner exception from which to create this exception.</param>
		public SpcfEofException(System.Exception e) : base(e) { }

		/// <summary>
		/// These overloads attach application, architecture and module ids to the default or given
		/// message.
		/// </summary>
		public SpcfEofException(int applicationId, int architectureId, int moduleId) : 
			base(SpcfEofException.sMessage, applicationId, architectureId, moduleId)
		{ }

		public SpcfEofException(String message, int applicationId, int architectureId, int moduleId) : 
			base(message, applicationId, architectureId, moduleId)
		{ }

		public SpcfEofException(String message, System.Exception e, int applicationId, int architectureId, int moduleId) : 
			base(message, e, applicationId, architectureId, moduleId)
		{ }

		public SpcfEofException(System.Exception e, int applicationId, int architectureId, int moduleId) : 
			base(e, applicationId, architectureId, moduleId)
		{ }

		/// <summary>
		/// Ties this exception to the Eof error id, matching the default message looked up in the
		/// static constructor.
		/// </summary>
		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get { return SpcfPortabilityErrorEnum.Eof; }
		}

	}	// End of class SpcfEofException
}
