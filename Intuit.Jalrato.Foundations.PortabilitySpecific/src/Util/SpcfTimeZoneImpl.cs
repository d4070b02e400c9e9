/*
 * Wraps a System.TimeZone, by default the machine's current zone. The names pass straight through
 * from it, and offsets are taken from it for a calendar instant built in this zone.
 */
using System;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    public class SpcfTimeZoneImpl : SpcfTimeZone
    {
        /// <summary>
        /// Constructor of SpcfTimeZoneImpl
        /// </summary>
        public SpcfTimeZoneImpl()
        {
            mTimeZone = TimeZone.CurrentTimeZone;
        }

        /// <summary>Constructor of SpcfTimeZoneImpl</summary>
        /// <param title="timeZone">Specific system dependent time zone</param>
        public SpcfTimeZoneImpl(TimeZone timeZone)
        {
            SpcfParamValidator.CheckIsNotNull(timeZone, "timeZone");
            mTimeZone = timeZone;
        }

        public override String StandardName
        {
            get { return mTimeZone.StandardName; }
        }

        public override String DaylightName
        {
            get { return mTimeZone.DaylightName; }
        }

        /// <summary>
        /// Builds a SpcfCalendarImpl for date in this zone, converts it to a DateTime, and returns
        /// the zone's UTC offset in whole milliseconds; a zone five hours behind UTC gives
        /// -18000000.
        /// </summary>
        public override int GetOffset(long date)
        {
            SpcfCalendarImpl cal = (SpcfCalendarImpl)SpcfCalendar.CreateInstance(date, this);
            return (int)mTimeZone.GetUtcOffset(cal.ToSpecific()).TotalMilliseconds;
        }

        public TimeZone ToSpecific()
        {
            return mTimeZone;
        }

        private TimeZone mTimeZone;
    }

}
