/*
 * Two fixed time format values, ShortFormat and LongFormat, built as static instances behind a
 * private constructor. Parse maps a name to its instance ignoring case and returns null for any
 * other name. ToString returns Name, so Parse(x.ToString()) returns x.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
    /// <summary> Marker class for Spcf time enum.
    /// 
    /// 
    /// </summary>
    public class SpcfTimeEnum
    {
        public virtual System.Int32 Id
        {
            get
            {
                return mId;
            }

            // Private setter, so the values are fixed at construction.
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

        private SpcfTimeEnum(System.Int32 id, System.String name)
        {
            this.Id = id;
            this.Name = name;
        }

        public static SpcfTimeEnum Parse(System.String val)
        {
            // Example: "SHORTFORMAT" lowers to "shortformat" and returns ShortFormat.
            System.String lowerVal = val.ToLower();
            if (lowerVal.Equals("shortformat"))
            {
                return SpcfTimeEnum.ShortFormat;
            }
            else if (lowerVal.Equals("longformat"))
            {
                return SpcfTimeEnum.LongFormat;
            }
            return null;
        }

        public override System.String ToString()
        {
            return Name;
        }

        private System.Int32 mId;
        private System.String mName;
        /// <summary>ShortFormat</summary>
        public static readonly SpcfTimeEnum ShortFormat = new SpcfTimeEnum(1, "ShortFormat");
        /// <summary>LongFormat</summary>
        public static readonly SpcfTimeEnum LongFormat = new SpcfTimeEnum(2, "LongFormat");
    }
}
