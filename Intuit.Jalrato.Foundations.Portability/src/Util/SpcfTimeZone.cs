using System;

namespace Intuit.Jalrato.Foundations.Portability.Util
{
    /// <summary>
    /// A time zone. Calendars accept only the local zone, and they compare the zone they are given
    /// with LocalTimeZone by reference, so LocalTimeZone is created once and then shared.
    /// </summary>
    public abstract class SpcfTimeZone
    {
        private static SpcfTimeZone sLocalTimeZone = null;

        /// <summary>
        /// The machine's time zone, created by the factory on first use.
        /// </summary>
        public static SpcfTimeZone LocalTimeZone
        {
            get
            {
                if (sLocalTimeZone == null)
                {
                    sLocalTimeZone = SpcfFactory.Instance.CreateLocalTimeZone();
                }
                return sLocalTimeZone;
            }
        }

        public abstract String StandardName
        {
            get;
        }

        public abstract String DaylightName
        {
            get;
        }

        /// <summary>
        /// The offset from UTC in milliseconds, daylight saving included, at the given instant
        /// (milliseconds since 1970-01-01T00:00:00Z).
        /// </summary>
        public abstract int GetOffset(long date);
    }
}
