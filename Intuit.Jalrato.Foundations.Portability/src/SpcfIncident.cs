using System;
namespace Intuit.Jalrato.Foundations.Portability
{
    /**
     * <code>SpcfIncident</code> is an abstract customer-facing incident representation.  All incidents in the Jalrato libraries are
     * represented in this form.
     */
    public class SpcfIncident : ISpcfIncident
    {
        /// <summary>
        /// This is the multiplier for the usual 31-based hash chain, so fields that are equal give
        /// equal hashes.
        /// </summary>
        private const int HashConst = 31;

        private SpcfPriority mPriority = SpcfPriority.Error;
        /// <summary>
        /// This is never assigned in the code shown, so OperationalId is always computed from the
        /// three ids.
        /// </summary>
        private String mOperationalId = null; // "Sss.m.nnnnnnnn" // more readable form of exception. It could be humanly understandable language or  System.of keys that correlated with that language
        private String mMessage = null;			// detailed description of the exception (may skip showing it therefore it could be omited)
        private int mArchitectureId = 0;
        private int mIncidentId = 0;
        private int mModuleId = 0;

        /// <summary>
        /// Constructs a core incident object.
        /// </summary>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        /// <param name="incidentId"></param>
        public SpcfIncident(int architectureId, int moduleId, int incidentId)
        {
            mArchitectureId = architectureId;
            mModuleId = moduleId;
            mIncidentId = incidentId;
        }

        /// <summary>
        /// Constructs a core incident object.
        /// </summary>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        /// <param name="incidentId"></param>
        /// <param name="message"></param>
        public SpcfIncident(int architectureId, int moduleId, int incidentId, String message)
        {
            mArchitectureId = architectureId;
            mModuleId = moduleId;
            mIncidentId = incidentId;
            mMessage = message;
        }

        /// <summary>
        /// Overriden boolean equals function
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj) {
            if (obj is SpcfIncident) {
                SpcfIncident other = (SpcfIncident)obj;

                // Priority is not part of equality, so two incidents that differ only in priority
                // are equal.
                if ((other.IncidentId == this.IncidentId) && (other.ModuleId == this.ModuleId)
                    && (other.ArchitectureId == this.ArchitectureId) && StringsAreEquals(other.Message, this.Message))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Overriden GetHashCode
        /// return int representation of incident instance
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() {
            // This combines the same fields that Equals compares, so equal incidents hash alike.
            // For example, ids 3, 2 and 1 with no message give ((3*31)+2)*31+1 = 2946.
            int hc = this.IncidentId;
            hc = (hc * HashConst) + ModuleId;
            hc = (hc * HashConst) + ArchitectureId;
            if (Message != null)
            {
                // A null message adds nothing, which matches Equals treating two null messages as
                // equal.
                hc = (hc * HashConst) + Message.GetHashCode();
            }
            return hc;
        }


        private bool StringsAreEquals(String s1, String s2)
        {
            // Two null strings count as equal, and null against a non-null string does not.
            if (s1 == null)
            {
                return s2 == null;        
            }
            else
            {
                return s1.Equals(s2);
            }
        }

        /// <summary>
        /// Calculation of incident operationalId
        /// </summary>
        /// <param name="architectureId"></param>
        /// <param name="moduleId"></param>
        /// <param name="incidentId"></param>
        /// <returns></returns>
        public static String CalculateOperationalId(int architectureId, int moduleId, int incidentId)
        {
            // For example, architecture 1, module 20 and incident 300 give "1.20.300".
            return architectureId + "." +
                moduleId + "." +
                incidentId;
        }
        /// <summary>
        /// A String representation of the object.
        /// </summary>
        /// <returns></returns>
        public override String ToString() {
            String m = Message;
            if (m == null) {
                return OperationalId;
            } else {
                // The message is appended after a colon only when it exists, for example
                // "1.20.300:text".
                return OperationalId + ":" + m;
            }
        }


        /// <summary>
        ///  Getter of architecture id that correlates with the Component (e.g. "database", "application"):
        /// </summary>
        public virtual int ArchitectureId
        {
            get
            {
                return mArchitectureId;
            }
        }

        /// <summary>
        /// Getter of module id that correlates with the module of the architectureId this incident it thrown from (e.g. "database", "net", "io"):
        /// </summary>
        public virtual int ModuleId
        {
            get
            {
                return mModuleId;
            }
        }

        /// <summary>
        /// Getter of incident id that correlates with cause of the incident (e.g. "check params", "main corrupted"):
        /// </summary>
        public virtual int IncidentId
        {
            get
            {
                return mIncidentId;
            }
        }

        /// <summary>
        /// Getter of detailed description of the exception (may skip showing it therefore it could be omited)
        /// </summary>
        public virtual String Message
        {
            get
            {
                return mMessage;
            }
        }

        /// <summary>
        /// Getter for the incident priority.
        /// </summary>
        public virtual SpcfPriority Priority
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

        /// <summary>
        /// Getter of more readable form of exception.
        /// It could be humanly understandable language or  System.of keys that correlated with that language
        /// </summary>
        public virtual String OperationalId
        {
            get
            {
                if (mOperationalId == null)
                {
                    return CalculateOperationalId(ArchitectureId, ModuleId, IncidentId);
                }
                else
                {
                    return mOperationalId;
                }
            }
        }
    }
}
