/*
 * Base exception carrying a four-part numeric code (application, architecture, module, error) plus
 * a message, an operational id, a priority and a per-instance id. Each id comes from a virtual
 * per-type default unless its override flag is set. The Override methods set these flags, and so
 * do the id constructors through SetExceptionCode. GetObjectData writes every override pair, the
 * priority and the instance id, and the serialization constructor reads them back, so a round trip
 * keeps them. Subclasses supply the type defaults by overriding the protected ForDefiningType
 * properties.
 */
using System;
using System.Runtime.Serialization;
using Intuit.Jalrato.Foundations.Portability.Threading;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary> Application exception class thrown by architecture and application classes. </summary>
    [Serializable]
    public class SpcfApplicationException : Exception, ISpcfException, ISpcfIncident
    {
        /// <summary>
        /// Default that ApplicationId returns while mApplicationIdOverridden is false. A subclass
        /// that overrides this changes the id without touching the override fields.
        /// </summary>
        virtual protected int ApplicationIdForDefiningType
        {
            get
            {
                return 0;  // Zero here indicates that it should be overridden and not used as defining type
            }
        }
        virtual protected int ArchitectureIdForDefiningType
        {
            get
            {
                return 0;  // Zero here indicates that it should be overridden and not used as defining type
            }
        }
        virtual protected int ModuleIdForDefiningType
        {
            get
            {
                return 0;  // Zero here indicates that it should be overridden and not used as defining type
            }
        }
        /// <summary>
        /// ErrorId falls back to this value. SpcfPortabilityModuleException supplies it from its
        /// error enum.
        /// </summary>
        virtual protected int ErrorIdForDefiningType
        {
            get
            {
                return 0;  // Zero here indicates that it should be overridden and not used as defining type
            }
        }

        /// <summary>
        /// Each id has a value and a flag. The flag, not the value, decides whether the override is
        /// used. OverrideApplicationId(0) therefore does set an override of 0, even though
        /// SetExceptionCode never records one.
        /// </summary>
        protected int mApplicationIdOverride = 0;
        protected bool mApplicationIdOverridden = false;
        protected int mArchitectureIdOverride = 0;
        protected bool mArchitectureIdOverridden = false;
        protected int mModuleIdOverride = 0;
        protected bool mModuleIdOverridden = false;
        protected int mErrorIdOverride = 0;
        protected bool mErrorIdOverridden = false;
        protected string mMessageOverride = null;
        protected bool mMessageOverridden = false;
        /// <summary>
        /// Priority of every new instance until the Priority setter changes it.
        /// </summary>
        protected SpcfPriority mPriority = SpcfPriority.Error;
        protected string mOperationalIdOverride = null;
        protected bool mOperationalIdOverridden = false;
        /// <summary>
        /// The field initializer gives each new instance a fresh upper-case GUID string. The
        /// serialization constructor replaces it with the stored one, so the id survives a round
        /// trip.
        /// </summary>
        protected System.String mInstanceId = System.Guid.NewGuid().ToString().ToUpper();

        public SpcfApplicationException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // Each key read here must match the name GetObjectData writes. GetInt32, GetString and
            // GetBoolean throw SerializationException when a key is missing, which is why only the
            // application id pair is guarded below.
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

            // Priority is stored as its ToString text, so this relies on SpcfPriority.Parse
            // accepting that text.
            mPriority = SpcfPriority.Parse(info.GetString("mPriority"));
            mInstanceId = info.GetString("mInstanceId");

            // The application id pair is read only when present, so data stored without it
            // still loads.
            foreach (SerializationEntry entry in info)
            {
                // Both values of the pair are read only when the flag entry is found. The presence
                // of the override value alone is not checked.
                if (entry.Name == "mApplicationIdOverridden")
                {
                    mApplicationIdOverride = info.GetInt32("mApplicationIdOverride");
                    mApplicationIdOverridden = info.GetBoolean("mApplicationIdOverridden");
                }
            }
        }

        /// <summary>
        /// Writes every override pair, the priority text and the instance id, then lets Exception
        /// add its own state such as the message and inner exception.
        /// </summary>
        public override void GetObjectData(SerializationInfo info,
                StreamingContext context)
        {
            info.AddValue("mArchitectureIdOverride",mArchitectureIdOverride);
            info.AddValue("mErrorIdOverride",mErrorIdOverride);
            info.AddValue("mModuleIdOverride",mModuleIdOverride);
            info.AddValue("mOperationalIdOverride",mOperationalIdOverride);
            info.AddValue("mMessageOverride",mMessageOverride);
            info.AddValue("mPriority",mPriority.ToString());

            info.AddValue("mArchitectureIdOverridden",mArchitectureIdOverridden);
            info.AddValue("mErrorIdOverridden",mErrorIdOverridden);
            info.AddValue("mModuleIdOverridden",mModuleIdOverridden);
            info.AddValue("mMessageOverridden",mMessageOverridden);
            info.AddValue("mOperationalIdOverridden",mOperationalIdOverridden);
            info.AddValue("mInstanceId",mInstanceId);
            // Written on every save, so data saved by this code always contains the pair the
            // constructor looks for.
            info.AddValue("mApplicationIdOverride",mApplicationIdOverride);
            info.AddValue("mApplicationIdOverridden",mApplicationIdOverridden);

            base.GetObjectData(info, context);
        }

        public SpcfApplicationException():base() 
        {
        }

        public SpcfApplicationException(System.String message):base(message) 
        {
        }

        public SpcfApplicationException(System.String message, System.Exception e):base(message,e) 
        {
        }

        /// <summary>
        /// Passes a null message, so Message returns the default text that Exception builds unless
        /// OverrideMessage is called.
        /// </summary>
        public SpcfApplicationException(System.Exception e):base(null, e) 
        {
        }

        /// <summary>
        /// Uses the parameterless Exception constructor, then records only the nonzero ids as
        /// overrides.
        /// </summary>
        public SpcfApplicationException(System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId)
        {
            SetExceptionCode(applicationId, architectureId,
                    moduleId);
        }

        public SpcfApplicationException(System.String message,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId):base(message) 
        {
            SetExceptionCode(applicationId, architectureId,
                    moduleId);
        }

        public SpcfApplicationException(System.String message,
                System.Exception e,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId):base(message,e) 
        {
            SetExceptionCode(applicationId, architectureId,
                    moduleId);
        }

        public SpcfApplicationException(System.Exception e,
                System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId):base(null, e) 
        {
            SetExceptionCode(applicationId, architectureId,
                    moduleId);
        }

        /// <summary>
        /// Zero means no override. For example, SetExceptionCode(0, 5, 0) sets only
        /// mArchitectureIdOverridden, so ApplicationId and ModuleId still come from the type
        /// defaults.
        /// </summary>
        protected void SetExceptionCode(System.Int32 applicationId,
                System.Int32 architectureId,
                System.Int32 moduleId)
        {
            if (applicationId != 0)
                OverrideApplicationId(applicationId);
            if (architectureId != 0)
                OverrideArchitectureId(architectureId);
            if (moduleId != 0)
                OverrideModuleId(moduleId);
        }

        public System.Boolean ApplicationIdOverridden
        {
            get
            {
                return mApplicationIdOverridden;
            }

        }

        virtual public void OverrideApplicationId(System.Int32 id)
        {
            mApplicationIdOverridden = true;
            mApplicationIdOverride = id;
        }

        virtual public System.Int32 ApplicationId
        {
            get
            {
                // Example: after OverrideApplicationId(7), this returns 7 whatever
                // ApplicationIdForDefiningType is.
                if (mApplicationIdOverridden == true)
                    return mApplicationIdOverride;
                else
                    return ApplicationIdForDefiningType;
            }

        }

        public System.Boolean ArchitectureIdOverridden
        {
            get
            {
                return mArchitectureIdOverridden;
            }

        }

        virtual public void OverrideArchitectureId(System.Int32 id)
        {
            mArchitectureIdOverridden = true;
            mArchitectureIdOverride = id;
        }

        virtual public System.Int32 ArchitectureId
        {
            get
            {
                if (mArchitectureIdOverridden == true)
                    return mArchitectureIdOverride;
                else
                    return ArchitectureIdForDefiningType;
            }

        }

        public System.Boolean ModuleIdOverridden
        {
            get
            {
                return mModuleIdOverridden;
            }

        }

        virtual public void OverrideModuleId(System.Int32 id)
        {
            mModuleIdOverridden = true;
            mModuleIdOverride = id;
        }

        virtual public System.Int32 ModuleId
        {
            get
            {
                if (mModuleIdOverridden == true)
                    return mModuleIdOverride;
                else
                    return ModuleIdForDefiningType;
            }

        }

        public System.Boolean ErrorIdOverridden
        {
            get
            {
                return mErrorIdOverridden;
            }

        }

        virtual public void OverrideErrorId(System.Int32 id)
        {
            mErrorIdOverridden = true;
            mErrorIdOverride = id;
        }

        virtual public System.Int32 ErrorId
        {
            get
            {
                if (mErrorIdOverridden == true)
                    return mErrorIdOverride;
                else
                    return ErrorIdForDefiningType;
            }

        }

        /// <summary>
        /// Delegates to SpcfPortabilityUtilNT, which returns an empty string for null and
        /// t.ToString() otherwise.
        /// </summary>
        public static System.String GetStackTraceInfo(System.Exception t)
        {
            return SpcfPortabilityUtilNT.GetStackTraceInfo(t);
        }

        virtual public System.Exception InnerCause
        {
            get
            {
                return base.InnerException;
            }

        }

        /// <summary>
        /// Follows the InnerException links to the end of the chain. With no inner exception it
        /// returns this exception itself.
        /// </summary>
        virtual public System.Exception InnerMostCause
        {
            get
            {
                System.Exception e = this;
                while (e.InnerException != null)
                {
                    e = e.InnerException;
                }
                return e;
            }

        }

        virtual public System.String StackTraceInfo
        {
            get
            {
                return GetStackTraceInfo(this);
            }

        }

        virtual public System.Exception Exception
        {
            get
            {
                return this;
            }

        }

        /// <summary> 
        /// Overrides the message retrieved from Exception message
        /// 
        /// </summary>
        /// <param name="message">to be returned
        /// </param>
        public void OverrideMessage(System.String message)
        {
            // Once the flag is set, Message returns mMessageOverride, even if that value is null.
            mMessageOverride = message;
            mMessageOverridden = true;
        }

        /// <summary> 
        /// Gets the message associated with the Exception.
        /// 
        /// </summary>
        /// <returns> the message
        /// </returns>
        public override System.String Message
        {
            get
            {

                // Until OverrideMessage is called, the message is the one given to the
                // constructor.
                if (!mMessageOverridden)
                {
                    return base.Message;
                }
                else
                {
                    return mMessageOverride;
                }
            }

        }

        /// <summary> 
        /// Gets/Sets the priority associated with the Exception.
        /// 
        /// </summary>
        /// <returns> the priority
        /// 
        /// </returns>
        /// <param name="priority">value
        /// </param>
        public SpcfPriority Priority
        {
            get
            {
                return mPriority;
            }
            set
            {
                mPriority = value;
            }
        }

        public System.Boolean OperationalIdOverridden
        {
            get
            {
                return mOperationalIdOverridden;
            }
        }

        public virtual void OverrideOperationalId(System.String id)
        {
            mOperationalIdOverridden = true;
            mOperationalIdOverride = id;
        }

        public System.String OperationalId
        {
            get
            {
                // Computed on each read from ArchitectureId, ModuleId and ErrorId, so it follows
                // later id overrides; the application id plays no part. After
                // OverrideOperationalId, the stored value is returned instead.
                if (!mOperationalIdOverridden)
                {
                    return SpcfIncident.CalculateOperationalId(ArchitectureId, ModuleId, ErrorId);
                }
                else
                {
                    return mOperationalIdOverride;
                }
            }
        }

        public System.String InstanceId
        {
            get
            {
                return mInstanceId;
            }

        }

        /// <summary>
        /// Returns the full exception code.
        /// 
        /// </summary>
        /// <returns> the exception code
        /// </returns>
        public System.String ExceptionCode
        {
            get
            {
                return ApplicationId + "." + ArchitectureId
                        + "." + ModuleId
                        + "." + ErrorId;
            }

        }

    }
}
