/*
 * Exception for a null argument. It extends SpcfIllegalArgumentException, so a handler for that
 * type also catches this one. Its string constructors take the argument's name, not a message, and
 * build the text from the default resource message.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    [Serializable]
    public class SpcfArgumentNullException : SpcfIllegalArgumentException
    {
        private const long serialVersionUID = 20237686624299104L;

        public SpcfArgumentNullException(System.Runtime.Serialization.SerializationInfo info,
                                       System.Runtime.Serialization.StreamingContext context) : base(info, context) { }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
                                           System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        private static System.String sMessage;

        static SpcfArgumentNullException()
        {
            // Runs before any instance is created, so GetErrorMessage always sees the loaded text.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ArgumentNull.Id);
        }

        /// <summary>
        /// For argumentName "path" the message is the default text followed by " Argument: path". A
        /// null name leaves only " Argument: " at the end.
        /// </summary>
        private static System.String GetErrorMessage(System.String argumentName)
        {
            return sMessage + " Argument: " + argumentName;
        }

        public SpcfArgumentNullException(System.String argumentName):base(GetErrorMessage(argumentName))
        { 
        }
        public SpcfArgumentNullException(System.Exception ex):base(ex)
        { 
        }
        public SpcfArgumentNullException(System.String argumentName, 
                                         System.Int32 applicationId, 
                                         System.Int32 architectureId, 
                                         System.Int32 moduleId):base(GetErrorMessage(argumentName), applicationId, architectureId, moduleId) 
        { 
        }
        public SpcfArgumentNullException(System.Exception e,
                                         System.Int32 applicationId, 
                                         System.Int32 architectureId, 
                                         System.Int32 moduleId):base(e, applicationId, architectureId, moduleId) 
        { 
        }

        /// <summary>
        /// Replaces the IllegalArgument value inherited from the parent, so ErrorId reports
        /// ArgumentNull.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                return SpcfPortabilityErrorEnum.ArgumentNull;
            }

        }
    }
}
