/*
 * Fixed set of four named directory kinds, built as static instances behind a private constructor.
 * Every value is therefore one of these four objects, and reference comparison works. Parse maps a
 * name to its instance ignoring case, and ToString returns the name, so Parse(x.ToString())
 * returns x.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Common Directory Enumeration
    /// 
    /// </summary>
    public class SpcfCommonDirectoryEnum
    {
        public virtual System.Int32 Id
        {
            get
            {
                return mId;
            }

            // Private setter, so Id and Name are fixed once the constructor runs.
            private set
            {
                mId = value;
            }
        }

        public virtual System.String Name
        {
            get
            {
                return mName;
            }

            private set
            {
                mName = value;
            }
        }

        private SpcfCommonDirectoryEnum(System.Int32 id, System.String name)
        {
            this.Id = id;
            this.Name = name;
        }

        public static SpcfCommonDirectoryEnum Parse(System.String val)
        {
            // Checks val before ToLower, which would otherwise throw on null.
            SpcfParamValidator.CheckIsNotNull(val, "val");

            // Used to use equals, which is the java way; this results in case sensitive comparisons.
            System.String lowerVal = val.ToLower();

            // Example: "TEMPORARY" and "Temporary" both lower to "temporary" and return Temporary.
            if (lowerVal.Equals("allusersapplicationdata"))
            {
                return SpcfCommonDirectoryEnum.AllUsersApplicationData;
            }
            else if (lowerVal.Equals("userapplicationdata"))
            {
                return SpcfCommonDirectoryEnum.UserApplicationData;
            }
            else if (lowerVal.Equals("temporary"))
            {
                return SpcfCommonDirectoryEnum.Temporary;
            }
            else if (lowerVal.Equals("userdocuments"))
            {
                return SpcfCommonDirectoryEnum.UserDocuments;
            }
            // Any other name yields null rather than an exception.
            return null;
        }

        public override System.String ToString()
        {
            return Name;
        }

        private System.Int32 mId;
        private System.String mName;

        /// <summary>AllUsersApplicationData</summary>
        public static readonly SpcfCommonDirectoryEnum AllUsersApplicationData = new SpcfCommonDirectoryEnum(1, "AllUsersApplicationData");
        /// <summary>UserApplicationData</summary>
        public static readonly SpcfCommonDirectoryEnum UserApplicationData = new SpcfCommonDirectoryEnum(2, "UserApplicationData");
        /// <summary>Temporary</summary>
        public static readonly SpcfCommonDirectoryEnum Temporary = new SpcfCommonDirectoryEnum(3, "Temporary");
        /// <summary>UserDocuments</summary>
        public static readonly SpcfCommonDirectoryEnum UserDocuments = new SpcfCommonDirectoryEnum(4, "UserDocuments");
    }
}
