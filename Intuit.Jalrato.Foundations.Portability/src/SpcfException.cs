/*
 * Base exception that adds a numeric identity on top of Exception, made of application,
 * architecture, module and error ids. Each id returns its explicit override when that id's flag is
 * set, and otherwise a virtual *ForDefiningType property that returns 0 here, so subclasses can
 * supply defaults per type. Constructors that take ids route them through SetExceptionCode, and
 * the Override* methods set the remaining overrides. OperationalId and ExceptionCode are worked
 * out from the resolved ids on every read. GetObjectData and the serialization constructor carry
 * all overrides, flags, priority and instance id across serialization under matching entry names.
 */
using System;
using System.Runtime.Serialization;

using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability {
    [Serializable()]
    public class SpcfException : Exception, ISpcfException, ISpcfIncident {

        /// <summary>
        /// The application id and its flag are written by GetObjectData; data without them
        /// leaves both at their defaults after deserialization.
        /// </summary>
        protected int mApplicationIdOverride = 0;
        protected Boolean mApplicationIdOverridden = false;
        /// <summary>
        /// Each id is kept as a value plus a separate Overridden flag, so an explicit override of 0
        /// through an Override method is told apart from having no override.
        /// </summary>
        protected int mArchitectureIdOverride = 0;
        protected Boolean mArchitectureIdOverridden = false;
        protected int mModuleIdOverride = 0;
        protected Boolean mModuleIdOverridden = false;
        protected int mErrorIdOverride = 0;
        protected Boolean mErrorIdOverridden = false;
        /// <summary>
        /// Every new exception starts at Error priority until the Priority setter changes it.
        /// </summary>
        protected SpcfPriority mPriority = SpcfPriority.Error;
        protected String mOperationalIdOverride = null;
        protected Boolean mOperationalIdOverridden = false;
        /// <summary>
        /// A fresh uppercase GUID string per instance; the serialization constructor replaces it
        /// with the stored one, so a deserialized copy keeps the same id.
        /// </summary>
        protected String mInstanceId = System.Guid.NewGuid().ToString().ToUpper();
        protected String mMessageOverride = null; /* This is internal only */
        protected bool mMessageOverridden = false;

        /// <summary>
        /// Reads each entry under the name GetObjectData wrote. GetInt32, GetString and GetBoolean
        /// throw SerializationException when a name is missing, so data lacking any of these
        /// entries cannot be read.
        /// </summary>
        public SpcfException(SerializationInfo info, StreamingContext context) : base(info, context) {
            mArchitectureIdOverride = info.GetInt32("mArchitectureIdOverride");
            mErrorIdOverride = info.GetInt32("mErrorIdOverride");
            mModuleIdOverride = info.GetInt32("mModuleIdOverride");
            mOperationalIdOverride = info.GetString("mOperationalIdOverride");
            mMessageOverride = info.GetString("mMessageOverride");
            mMessageOverridden = info.GetBoolean("mMessageOverridden");
            mArchitectureIdOverridden = info.GetBoolean("mArchitectureIdOverridden");
            mErrorIdOverridden = info.GetBoolean("mErrorIdOverridden");
            mModuleIdOverridden = info.GetBoolean("mModuleIdOverridden");
            mOperationalIdOverridden = info.GetBoolean("mOperationalIdOverridden");
            // Priority travels as its ToString text and is rebuilt through SpcfPriority.Parse, so
            // those two must round-trip.
            mPriority = SpcfPriority.Parse(info.GetString("mPriority"));
            mInstanceId = info.GetString("mInstanceId");
            // Scanning the entries instead of calling GetInt32 is what lets these two be absent
            // without an exception.
            foreach (SerializationEntry entry in info) {
                if (entry.Name == "mApplicationIdOverride") {
                    mApplicationIdOverride = Convert.ToInt32(entry.Value);
                } else if (entry.Name == "mApplicationIdOverridden") {
                    mApplicationIdOverridden = Convert.ToBoolean(entry.Value);
                }
            }
        }

        /// <summary>
        /// The entry names written here must match those the serialization constructor reads. The
        /// base call then adds the standard Exception state, such as message and inner exception.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("mArchitectureIdOverride", mArchitectureIdOverride);
            info.AddValue("mErrorIdOverride", mErrorIdOverride);
            info.AddValue("mModuleIdOverride", mModuleIdOverride);
            info.AddValue("mOperationalIdOverride", mOperationalIdOverride);
            info.AddValue("mMessageOverride", mMessageOverride);
            info.AddValue("mPriority", mPriority.ToString());
            info.AddValue("mArchitectureIdOverridden", mArchitectureIdOverridden);
            info.AddValue("mErrorIdOverridden", mErrorIdOverridden);
            info.AddValue("mModuleIdOverridden", mModuleIdOverridden);
            info.AddValue("mMessageOverridden", mMessageOverridden);
            info.AddValue("mOperationalIdOverridden", mOperationalIdOverridden);
            info.AddValue("mInstanceId", mInstanceId);
            info.AddValue("mApplicationIdOverride", mApplicationIdOverride);
            info.AddValue("mApplicationIdOverridden", mApplicationIdOverridden);

            base.GetObjectData(info, context);
        }

        public SpcfException() {
        }

        public SpcfException(String message)
            : base(message) {
        }

        public SpcfException(String message, Exception e)
            : base(message, e) {
        }

        /// <summary>
        /// A null message makes Exception.Message return the runtime's default text, not the inner
        /// exception's message.
        /// </summary>
        public SpcfException(Exception e)
            : base(null, e) {
        }

        /**
         * Constructor
         * @param applicationId
         * @param architectureId
         * @param moduleId
         */
        public SpcfException(int applicationId, int architectureId, int moduleId) {
            // No message is passed, so Message is the runtime default unless OverrideMessage is
            // called.
            SetExceptionCode(applicationId, architectureId, moduleId);
        }
        /**
         * Constructor
         * @param message
         * @param applicationId
         * @param architectureId
         * @param moduleId
         */
        public SpcfException(String message, int applicationId,
                int architectureId, int moduleId)
            : base(message) {
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        public SpcfException(String message, Exception e,
                int applicationId, int architectureId, int moduleId)
            : base(message, e) {
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        public SpcfException(Exception e,
                int applicationId, int architectureId, int moduleId)
            : base(null, e) {
            SetExceptionCode(applicationId, architectureId, moduleId);
        }

        /// <summary>
        /// A zero id counts as "not given" and is not recorded, so that getter keeps returning the
        /// defining type's value. For example, (7, 0, 3) overrides the application id to 7 and the
        /// module id to 3, while ArchitectureId still reads ArchitectureIdForDefiningType. The
        /// error id has no parameter here; OverrideErrorId sets it.
        /// </summary>
        protected void SetExceptionCode(int applicationId,
                int architectureId, int moduleId) {
            if (applicationId != 0) {
                OverrideApplicationId(applicationId);
            }
            if (architectureId != 0) {
                OverrideArchitectureId(architectureId);
            }
            if (moduleId != 0) {
                OverrideModuleId(moduleId);
            }
        }

        public Boolean ApplicationIdOverridden {
            get {
                return mApplicationIdOverridden;
            }
        }

        /// <summary>
        /// Sets the flag and the value together. No member here clears the flag, so the override
        /// lasts for the life of the instance and is kept through serialization.
        /// </summary>
        public virtual void OverrideApplicationId(int id) {
            mApplicationIdOverridden = true;
            mApplicationIdOverride = id;
        }

        public virtual int ApplicationId {
            get {
                if (mApplicationIdOverridden) {
                    return mApplicationIdOverride;
                } else {
                    return ApplicationIdForDefiningType;
                }
            }
        }

        /// <summary>
        /// Subclasses override this to supply their type's default application id; this base class
        /// returns 0.
        /// </summary>
        protected virtual int ApplicationIdForDefiningType {
            get {
                return 0;
            }
        }

        public Boolean ArchitectureIdOverridden {
            get {
                return mArchitectureIdOverridden;
            }
        }

        public virtual void OverrideArchitectureId(int id) {
            mArchitectureIdOverridden = true;
            mArchitectureIdOverride = id;
        }

        public virtual int ArchitectureId {
            get {
                if (mArchitectureIdOverridden) {
                    return mArchitectureIdOverride;
                } else {
                    return ArchitectureIdForDefiningType;
                }
            }
        }


        protected virtual int ArchitectureIdForDefiningType {
            get {
                return 0;
            }
        }


        public Boolean ModuleIdOverridden {
            get {
                return mModuleIdOverridden;
            }
        }

        public virtual void OverrideModuleId(int id) {
            mModuleIdOverridden = true;
            mModuleIdOverride = id;
        }

        public virtual int ModuleId {
            get {
                if (mModuleIdOverridden) {
                    return mModuleIdOverride;
                } else {
                    return ModuleIdForDefiningType;
                }
            }
        }
        protected virtual int ModuleIdForDefiningType {
            get {
                return 0;
            }
        }


        public Boolean ErrorIdOverridden {
            get {
                return mErrorIdOverridden;
            }
        }

        public virtual void OverrideErrorId(int id) {
            mErrorIdOverridden = true;
            mErrorIdOverride = id;
        }

        public virtual int ErrorId {
            get {
                if (mErrorIdOverridden) {
                    return mErrorIdOverride;
                } else {
                    return ErrorIdForDefiningType;
                }
            }
        }

        protected virtual int ErrorIdForDefiningType {
            get {
                return 0;
            }
        }

        /// <summary>
        /// Delegates to SpcfPortabilityUtilNT.GetStackTraceInfo and accepts any exception, not only
        /// SpcfException.
        /// </summary>
        public static String GetStackTraceInfo(Exception t) {
            return SpcfPortabilityUtilNT.GetStackTraceInfo(t);
        }

        public virtual Exception InnerCause {
            get {
                return InnerException;
            }
        }

        /// <summary>
        /// Follows InnerException links to the end of the chain; when there is no inner exception
        /// it returns this instance itself.
        /// </summary>
        public virtual Exception InnerMostCause {
            get {
                Exception currEx = this;
                while (currEx.InnerException != null) {
                    currEx = currEx.InnerException;
                }
                return currEx;
            }
        }

        public virtual String StackTraceInfo {
            get {
                return GetStackTraceInfo(this);
            }
        }

        public virtual Exception Exception {
            get {
                return this;
            }
        }

        /// <summary>
        /// Once called, Message returns this text even if it is null, and no member here clears the
        /// flag.
        /// </summary>
        public void OverrideMessage(String message) {
            mMessageOverride = message;
            mMessageOverridden = true;
        }

        public override String Message {
            get {
                if (!mMessageOverridden) {
                    return base.Message;
                } else {
                    return mMessageOverride;
                }
            }
        }

        /**
         * @return the priority
         */
        public SpcfPriority Priority {
            get {
                return mPriority;
            }
            set {
                mPriority = value;
            }
        }

        public Boolean OperationalIdOverridden {
            get {
                return mOperationalIdOverridden;
            }
        }

        public virtual void OverrideOperationalId(String id) {
            mOperationalIdOverridden = true;
            mOperationalIdOverride = id;
        }

        /// <summary>
        /// Unless overridden, this is recalculated on every read from the resolved architecture,
        /// module and error ids through SpcfIncident.CalculateOperationalId. The application id is
        /// not an input, and overriding any of the other three ids later changes the result.
        /// </summary>
        public String OperationalId {
            get {
                if (!mOperationalIdOverridden) {
                    return SpcfIncident.CalculateOperationalId(
                            ArchitectureId, ModuleId, ErrorId);
                } else {
                    return mOperationalIdOverride;
                }
            }
        }

        public String InstanceId {
            get {
                return mInstanceId;
            }
        }

        public String ExceptionCode {
            get {
                return ApplicationId + "." + ArchitectureId + "." + ModuleId
                        + "." + ErrorId;
            }
        }
    }
}
