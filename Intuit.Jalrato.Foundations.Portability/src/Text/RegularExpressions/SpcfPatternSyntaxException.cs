/*
 * Exception for a regular expression that fails to parse, tied to the InvalidRegex portability
 * error. Constructors given no message fall back to a default text that is looked up once for the
 * whole type. The other constructors pass their arguments unchanged to
 * SpcfPortabilityModuleException. The overridden SpcfPortabilityError property tells that base
 * class which error this is.
 */
using System;
using System.Runtime.Serialization;

using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions {

    [System.Serializable()]
    public class SpcfPatternSyntaxException : SpcfPortabilityModuleException {
        private const long serialVersionUID = 3905448606209470574L;
        /// <summary>
        /// Default text, filled by the static constructor and shared by every instance; only the
        /// constructors without a message argument use it.
        /// </summary>
        private static string sMessage;

        public SpcfPatternSyntaxException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The runtime runs this before any instance constructor of the type, so sMessage is ready
        /// when base(sMessage) reads it.
        /// </summary>
        static SpcfPatternSyntaxException() {
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.InvalidRegex.Id);
        }

        public SpcfPatternSyntaxException()
            : base(sMessage) {
        }

        public SpcfPatternSyntaxException(String message)
            : base(message) {
        }

        public SpcfPatternSyntaxException(String message, Exception e)
            : base(message, e) {
        }

        public SpcfPatternSyntaxException(Exception e)
            : base(e) {
        }

        /// <summary>
        /// Pairs the shared default text with the three ids, for callers that have codes but no
        /// message.
        /// </summary>
        public SpcfPatternSyntaxException(int applicationId,
                int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) {
        }

        public SpcfPatternSyntaxException(String message, int applicationId,
                int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) {
        }

        public SpcfPatternSyntaxException(String message, Exception e,
                int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) {
        }

        public SpcfPatternSyntaxException(Exception e, int applicationId,
                int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError {
            get {
                return SpcfPortabilityErrorEnum.InvalidRegex;
            }
        }
    }
}
