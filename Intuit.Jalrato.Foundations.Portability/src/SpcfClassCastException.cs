/*
 * Exception for a failed type conversion, tied to the ClassCast portability error. Constructors
 * given no message fall back to a default text that is looked up once for the whole type. The
 * other constructors pass their arguments straight to SpcfPortabilityModuleException. The
 * overridden SpcfPortabilityError property tells that base class which error this is.
 */
using System;
using System.Runtime.Serialization;

using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Portability {

    [Serializable()]
    public class SpcfClassCastException : SpcfPortabilityModuleException {
        private const long serialVersionUID = -1509236377633373078L;
        private static String sMessage;

        public SpcfClassCastException(SerializationInfo info, StreamingContext context)
            : base(info, context) {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// The runtime runs this before any instance constructor of the type, so sMessage is filled
        /// by the time base(sMessage) reads it.
        /// </summary>
        static SpcfClassCastException() {
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ClassCast.Id);
        }

        public SpcfClassCastException()
            : base(sMessage) {
        }

        public SpcfClassCastException(String message)
            : base(message) {
        }

        public SpcfClassCastException(String message, Exception e)
            : base(message, e) {
        }

        public SpcfClassCastException(Exception e)
            : base(e) {
        }

        /// <summary>
        /// Pairs the shared default text with the three ids, for callers that have codes but no
        /// message of their own.
        /// </summary>
        public SpcfClassCastException(int applicationId,
                int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) {
        }

        public SpcfClassCastException(String message, int applicationId,
                int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) {
        }

        public SpcfClassCastException(String message, Exception e,
                int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) {
        }

        public SpcfClassCastException(Exception e, int applicationId,
                int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError {
            get {
                return SpcfPortabilityErrorEnum.ClassCast;
            }
        }
    }
}
