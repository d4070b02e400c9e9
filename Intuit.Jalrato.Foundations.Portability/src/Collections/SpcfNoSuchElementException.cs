/*
 * Exception for a requested element that is not present, tied to the NoSuchElement portability
 * error. Constructors given no message fall back to a default text that is looked up once for the
 * whole type. The other constructors pass their arguments unchanged to
 * SpcfPortabilityModuleException. The overridden SpcfPortabilityError property tells that base
 * class which error this is.
 */
using System;
using System.Runtime.Serialization;

using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Portability.Collections {
    [Serializable()]
    public class SpcfNoSuchElementException : SpcfPortabilityModuleException {
        private const long serialVersionUID = -4068541742741623325L;
        /// <summary>
        /// Default text, set by the static constructor and shared by every instance; only the
        /// constructors without a message argument use it.
        /// </summary>
        private static string sMessage;

        public SpcfNoSuchElementException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The runtime runs this before any instance constructor of the type, so sMessage is
        /// already set when base(sMessage) reads it.
        /// </summary>
        static SpcfNoSuchElementException() {
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.NoSuchElement.Id);
        }

        public SpcfNoSuchElementException()
            : base(sMessage) {
        }

        public SpcfNoSuchElementException(String message)
            : base(message) {
        }

        public SpcfNoSuchElementException(String message, Exception e)
            : base(message, e) {
        }

        public SpcfNoSuchElementException(Exception e)
            : base(e) {
        }

        /// <summary>
        /// Uses the shared default text, like the parameterless constructor, and hands the three
        /// ids to the base class with it.
        /// </summary>
        public SpcfNoSuchElementException(int applicationId,
                int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) {
        }

        public SpcfNoSuchElementException(String message, int applicationId,
                int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) {
        }

        public SpcfNoSuchElementException(String message, Exception e,
                int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) {
        }

        public SpcfNoSuchElementException(Exception e, int applicationId,
                int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError {
            get {
                return SpcfPortabilityErrorEnum.NoSuchElement;
            }
        }
    }
}
