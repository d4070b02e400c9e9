namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    using System;
    using System.Globalization;
    using Intuit.Jalrato.Foundations.Portability;
    using Intuit.Jalrato.Foundations.Portability.Text;
    using Intuit.Jalrato.Foundations.Portability.Util;

    /// <summary>
    /// Holds one DateTime of Utc or Local kind, limited to 1600-01-01T00:00:00.000Z through
    /// 9999-12-31T23:59:59.999Z, together with the GregorianCalendar used for field access and
    /// arithmetic. Mutating methods validate before they assign.
    /// </summary>
    [Serializable]
    public class SpcfCalendarImpl : SpcfCalendar
    {
        // This is dotnet specific member variable so it should never be accessed outside 
        // this class. It is to ensure this type (SpcfCalendar) now works on two different dates 
        // simultaneously - the first one being the thirdpartyCalendar's date and
        // the second one being .net specific date - mThirdPartyDateTime.

        // This contract is important because the consuming developer will call some method on a 
        // SpcfCalendar instance - the requirement is to ensure the call is executed properly 
        // on our instance of mThirdPartyDateTime rather that the SpcfCalendar instance itself.

        // However, since .NET's Calendar-related API like (Calendar.add(Calendar.YEAR, xxx)) don't 
        // work on .NET's DateTime instance but work on a C# instance of the Calendar class, 
        // we have this new member variable, all of whose methods need to be called on the required 
        // operation before the DateTime instance and call the method on our DateTime instance.
        protected GregorianCalendar mThirdPartyGregorianCalendar;

        /// <summary>
        /// This date will hold the time zone information
        /// </summary>
        protected DateTime mThirdPartyDateTime;

        private static readonly DateTime MaxDateValue;
        private static readonly DateTime MinDateValue;

        // This is the value for 9999/12/31T23:59:59.999Z
        private static readonly long MaxMillisecondValue;

        // This is the value for 1600/01/01T00:00:00.000Z
        private static readonly long MinMillisecondValue;

        /// <summary>
        /// Marked UTC so that its ticks can be subtracted directly from UTC-converted values.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0, new GregorianCalendar(), DateTimeKind.Utc);

        static SpcfCalendarImpl()
        {
            GregorianCalendar lGCal = new GregorianCalendar();
            MaxDateValue = new DateTime(9999, 12, 31, 23, 59, 59, 999, lGCal, DateTimeKind.Utc);
            MinDateValue = new DateTime(1600, 1, 1, 0, 0, 0, 0, lGCal, DateTimeKind.Utc);
            // Equals (MaxDateValue.Ticks - Epoch.Ticks) / 10000, the last whole millisecond of
            // year 9999.
            MaxMillisecondValue = 253402300799999;
            // 135140 days before the epoch (370 years with 90 leap days) times 86,400,000 ms per
            // day.
            MinMillisecondValue = -11676096000000;
        }

        public SpcfCalendarImpl()
        {
            // The calendar must exist before SetValues, which uses it for the days-in-month check
            // and to build the DateTime. Building from the components drops the sub-millisecond
            // part of the current time.
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            DateTime lDate = DateTime.UtcNow;
            SetValues(lDate.Year, lDate.Month, lDate.Day, lDate.Hour, lDate.Minute, lDate.Second, lDate.Millisecond, DateTimeKind.Utc);
        }

        public SpcfCalendarImpl(SpcfTimeZone zone)
        {
            AssertLocalTimeZone(zone);
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            DateTime lDate = DateTime.Now;
			SetValues(lDate.Year, lDate.Month, lDate.Day, lDate.Hour, lDate.Minute, lDate.Second, lDate.Millisecond, DateTimeKind.Local);
        }

        public SpcfCalendarImpl(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            // The field is still default(DateTime) here, whose Kind is Unspecified, so SetValues
            // falls back to UTC.
            SetValues(year, month, day, hour, minute, second, millisecond);
        }

        public SpcfCalendarImpl(int year, int month, int day, int hour, int minute, int second, int millisecond, SpcfTimeZone zone)
        {
            AssertLocalTimeZone(zone);
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            // In order to preserve portability, we are going to set the dateTime value in the local time zone.
            // We will be using the DateTime constructor which accepts a 'Kind' parameter
            SetValues(year, month, day, hour, minute, second, millisecond, DateTimeKind.Local);
        }

        public SpcfCalendarImpl(int year, int month, int day)
        {
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            // As above, the default field Kind is Unspecified, so the date is stored as UTC
            // midnight.
            SetValues(year, month, day);
        }

        public SpcfCalendarImpl(int year, int month, int day, SpcfTimeZone zone)
        {
            AssertLocalTimeZone(zone);
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            // In order to preserve portability, we are going to set the dateTime value in the local time zone.
            // We will be using the DateTime constructor which accepts a 'Kind' parameter
            SetValues(year, month, day, 0, 0, 0, 0, DateTimeKind.Local);
        }

        public SpcfCalendarImpl(long milliseconds)
        {
            if (milliseconds < MinMillisecondValue || milliseconds > MaxMillisecondValue)
            {
                throw new SpcfIllegalArgumentException("date is out of range.");
            }
            mThirdPartyGregorianCalendar = new GregorianCalendar();

            // The value built here has Unspecified kind until it is marked UTC below. The bounds
            // checked above keep the sum inside the 1600 to 9999 range.
            mThirdPartyDateTime = new DateTime(1970, 1, 1, mThirdPartyGregorianCalendar);
            mThirdPartyDateTime = mThirdPartyDateTime.AddMilliseconds(milliseconds);
            mThirdPartyDateTime = DateTime.SpecifyKind(mThirdPartyDateTime, DateTimeKind.Utc);
            CheckDateRange(mThirdPartyDateTime);
        }

        /// <summary>
        /// The range is checked on the UTC instant before conversion, and the stored value has
        /// Local kind.
        /// </summary>
        public SpcfCalendarImpl(long milliseconds, SpcfTimeZone zone)
        {
            if (milliseconds < MinMillisecondValue || milliseconds > MaxMillisecondValue)
            {
                throw new SpcfIllegalArgumentException();
            }
            mThirdPartyGregorianCalendar = new GregorianCalendar();

            DateTime lUtcDateTime = new DateTime(1970, 1, 1, mThirdPartyGregorianCalendar);
            lUtcDateTime = DateTime.SpecifyKind(lUtcDateTime, DateTimeKind.Utc);
            lUtcDateTime = lUtcDateTime.AddMilliseconds(milliseconds);
            CheckDateRange(lUtcDateTime);
            mThirdPartyDateTime = lUtcDateTime.ToLocalTime();
        }

        public SpcfCalendarImpl(DateTime dateTime)
        {
            mThirdPartyGregorianCalendar = new GregorianCalendar();
            // .NET DateTime could be of kind Unspecified for local times.
            // If we leave it as is, certain extension methods like - ToFileTime() will throw InvalidOperationException.
            // Hence, we are setting DateTime kind to utc if present one is 'unknown/undetermined'
            // Also here we do not need to check the values again because they are valid
            // as it comes from .NET
            if (dateTime.Kind == DateTimeKind.Unspecified)
            {
                dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
            }
            // The range is checked before truncation. Truncation only lowers the value, and the
            // lower bound is a whole millisecond, so the result cannot drop below it. With 10,000
            // ticks per millisecond, a value 12,345 ticks past a whole second is stored as 10,000
            // ticks past it.
            CheckDateRange(dateTime);
            // DateTime to SpcfCalendar conversion would lose ticks
            // Hence, we remove ticks after conversion to milliseconds.
            mThirdPartyDateTime = new DateTime(dateTime.Ticks - (dateTime.Ticks % TimeSpan.TicksPerMillisecond), dateTime.Kind);
        }

        public DateTime ToSpecific()
        {
            return mThirdPartyDateTime;
        }

        /// <summary>
        /// DateTime comparison looks only at ticks and ignores Kind, so a Local value is moved to
        /// UTC before it is measured against the UTC bounds. Utc and Unspecified values are
        /// compared as they are.
        /// </summary>
        private void CheckDateRange(DateTime date)
        {
            if (date.Kind == DateTimeKind.Local)
            {
                date = date.ToUniversalTime();
            }
            if (date < MinDateValue || date > MaxDateValue)
            {
                throw new SpcfIllegalArgumentException();
            }
        }

        /// <summary>
        /// Year and month are checked first so that GetDaysInMonth only sees valid arguments. It
        /// applies the Gregorian leap rule, giving 29 days for February 2000 and 28 for February
        /// 1900.
        /// </summary>
        private void CheckYearMonthDayValues(int year, int month, int day)
        {
            try
            {
                if (year > 9999 ||
                    year < 1600)
                    throw new SpcfIllegalArgumentException("year value out of range");

                if (month > 12 ||
                    month < 1)
                    throw new SpcfIllegalArgumentException("month value out of range");

                int lDaysInMonth = mThirdPartyGregorianCalendar.GetDaysInMonth(year, month);
                if (day > lDaysInMonth ||
                    day < 1)
                    throw new SpcfIllegalArgumentException("day value out of range");
            }
            catch (ArgumentOutOfRangeException e)
            {
                // An ArgumentOutOfRangeException from the calendar surfaces as
                // SpcfIndexOutOfBoundsException, unlike the range failures above.
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        /// <summary>
        /// All bounds are inclusive, and a second value of 60 is rejected.
        /// </summary>
        private void CheckHourMinuteSecondMillisecondValues(int hour, int minute, int seconds, int milliseconds)
        {
            if (hour > 23 ||
                hour < 0)
                throw new SpcfIllegalArgumentException("hour value out of range");

            if (minute > 59 ||
                minute < 0)
                throw new SpcfIllegalArgumentException("minute value out of range");

            if (seconds > 59 ||
               seconds < 0)
                throw new SpcfIllegalArgumentException("seconds value out of range");

            if (milliseconds > 999 ||
                milliseconds < 0)
                throw new SpcfIllegalArgumentException("milliseconds value out of range");
        }

        protected override SpcfCalendar DoParse(string pattern, string dateString)
        {
            return SpcfDateFormat.Parse(dateString, pattern);
        }

        protected override SpcfCalendar DoGetMaxDate()
        {
            return new SpcfCalendarImpl(MaxDateValue);
        }

        protected override SpcfCalendar DoGetMinDate()
        {
            return new SpcfCalendarImpl(MinDateValue);
        }

        protected override SpcfCalendar DoGetNow()
        {
            // Going through the DateTime constructor drops sub-millisecond ticks and yields a UTC
            // value.
            return new SpcfCalendarImpl(DateTime.UtcNow);
        }

        /// <summary>
        /// The result is range-checked before it is stored, so on failure the instance keeps its
        /// previous value. A result beyond what DateTime can hold makes the calendar throw, and
        /// that is rethrown as SpcfIllegalArgumentException.
        /// </summary>
        public override void AddDays(int days)
        {
            try
            {
                DateTime newDT = mThirdPartyGregorianCalendar.AddDays(mThirdPartyDateTime, days);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public override void AddHours(int hours)
        {
            try
            {
                DateTime newDT = mThirdPartyGregorianCalendar.AddHours(mThirdPartyDateTime, hours);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public override void AddMilliseconds(int milliseconds)
        {
            try
            {
                DateTime newDT = mThirdPartyGregorianCalendar.AddMilliseconds(mThirdPartyDateTime, milliseconds);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }

        }

        public override void AddMinutes(int minutes)
        {
            try
            {
                DateTime newDT = mThirdPartyGregorianCalendar.AddMinutes(mThirdPartyDateTime, minutes);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }

        }

        public override void AddMonths(int months)
        {
            try
            {
                // GregorianCalendar.AddMonths clamps the day to the length of the target month.
                // For example, January 31 plus one month gives February 28, or February 29 in a
                // leap year.
                DateTime newDT = mThirdPartyGregorianCalendar.AddMonths(mThirdPartyDateTime, months);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public override void AddSeconds(int seconds)
        {
            try
            {
                DateTime newDT = mThirdPartyGregorianCalendar.AddSeconds(mThirdPartyDateTime, seconds);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public override void AddYears(int years)
        {
            try
            {
                // The day is clamped the same way, so February 29 plus one year becomes February
                // 28.
                DateTime newDT = mThirdPartyGregorianCalendar.AddYears(mThirdPartyDateTime, years);
                // Windows Phone 7 resets time zone after adding
                // Hence we are setting time zone after adding
                newDT = DateTime.SpecifyKind(newDT, mThirdPartyDateTime.Kind);
                CheckDateRange(newDT);
                mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// The raw DateTime comparison ignores Kind, here and in Before. Only CompareTo converts
        /// both sides to UTC. Null is rejected, and any other SpcfCalendar subtype raises
        /// SpcfClassCastException.
        /// </summary>
        public override bool After(SpcfCalendar calendar)
        {
            SpcfParamValidator.CheckIsNotNull(calendar, @"calendar");
            if (calendar is SpcfCalendarImpl)
            {
                SpcfCalendarImpl other = (SpcfCalendarImpl)calendar;
                DateTime otherDateTime = other.ToSpecific();
                return mThirdPartyDateTime > otherDateTime;
            }
            else
            {
                throw new SpcfClassCastException();
            }
        }

        public override bool Before(SpcfCalendar calendar)
        {
            SpcfParamValidator.CheckIsNotNull(calendar, @"calendar");
            if (calendar is SpcfCalendarImpl)
            {
                SpcfCalendarImpl other = (SpcfCalendarImpl)calendar;
                DateTime otherDateTime = other.ToSpecific();
                return mThirdPartyDateTime < otherDateTime;
            }
            else
            {
                throw new SpcfClassCastException();
            }
        }

        public override int CompareTo(Object o)
        {
            SpcfParamValidator.CheckIsNotNull(o, @"o");
            if (o is SpcfCalendarImpl)
            {
                SpcfCalendarImpl other = (SpcfCalendarImpl)o;
                DateTime otherDateTime = other.ToSpecific();
                // Converting both sides to UTC makes the order follow the instant rather than the
                // clock reading when one side is Local and the other UTC.
                return mThirdPartyDateTime.ToUniversalTime().CompareTo(otherDateTime.ToUniversalTime());
            }
            else
            {
                throw new SpcfClassCastException();
            }
        }

        /// <summary>
        /// DateTime.Equals compares ticks only, so a UTC and a Local instance with the same clock
        /// reading are equal although they are different instants. GetHashCode uses the same
        /// DateTime, which keeps the two consistent.
        /// </summary>
        public override bool Equals(Object value)
        {
            if (value == null)
            {
                return false;
            }
            else if (value is SpcfCalendarImpl)
            {
                SpcfCalendarImpl other = (SpcfCalendarImpl)value;
                DateTime otherDateTime = other.ToSpecific();
                return mThirdPartyDateTime.Equals(otherDateTime);
            }
            return false;
        }

        public override String Format(String pattern)
        {
            return SpcfDateFormat.Format(this, pattern);
        }

        public override int Day
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetDayOfMonth(mThirdPartyDateTime);
            }
        }

        public override int GetHashCode()
        {
            return mThirdPartyDateTime.GetHashCode();
        }

        public override int Hour
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetHour(mThirdPartyDateTime);
            }
        }

        public override int Millisecond
        {
            get
            {
                // GetMilliseconds returns a double in the range 0 to 999, so the cast loses
                // nothing.
                return (int)mThirdPartyGregorianCalendar.GetMilliseconds(mThirdPartyDateTime);
            }
        }

        public override int Minute
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetMinute(mThirdPartyDateTime);
            }
        }

        public override int Month
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetMonth(mThirdPartyDateTime);
            }
        }

        public override int Second
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetSecond(mThirdPartyDateTime);
            }
        }

        /// <summary>
        /// Milliseconds should be UTC time
        /// </summary>
        public override long TimeInMilliseconds
        {
            get
            {
                // Both operands are UTC ticks at 10,000 ticks per millisecond. For example,
                // 1970-01-01T00:00:01Z gives 1000, and instants before 1970 give negative values.
                return (mThirdPartyDateTime.ToUniversalTime().Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond;
            }
        }

        public override int Year
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetYear(mThirdPartyDateTime);
            }
        }

        public override int DayOfYear
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetDayOfYear(mThirdPartyDateTime);
            }
        }

        // .NET DayOfWeek object return 0 for Sunday.
        // Adding 1 to make it consistent with Java SimpleDateFormat - 1 for Sunday.
        public override int DayOfWeek
        {
            get
            {
                int lDotNetDow = (int)mThirdPartyGregorianCalendar.GetDayOfWeek(mThirdPartyDateTime);
                return (lDotNetDow + 1);
            }
        }

        public override int DaysInMonth
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetDaysInMonth(mThirdPartyDateTime.Year, mThirdPartyDateTime.Month);
            }
        }

        public override int DaysInYear
        {
            get
            {
                return mThirdPartyGregorianCalendar.GetDaysInYear(mThirdPartyDateTime.Year);
            }
        }

        /// <summary>
        /// Keeps the current Kind, so a Local instance stays Local.
        /// </summary>
        public override void SetValues(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            SetValues(year, month, day, hour, minute, second, millisecond, mThirdPartyDateTime.Kind);
        }

        public override void SetValues(int year, int month, int day)
        {
            SetValues(year, month, day, 0, 0, 0, 0, mThirdPartyDateTime.Kind);
        }

        /// <summary>
        /// The result is positive when this instance is the later one; for example, one minute
        /// apart gives 60000. It accepts any SpcfCalendar because it only reads TimeInMilliseconds.
        /// </summary>
        public override long Subtract(SpcfCalendar calendar)
        {
            return this.TimeInMilliseconds - calendar.TimeInMilliseconds;
        }

        public override String ToString()
        {
            return SpcfDateFormat.Format(this, "yyyy/MM/dd HH:mm:ss.S");
        }

        /// <summary>
        /// The copy keeps the Kind, and the cloned calendar means the two instances do not share
        /// one calendar object.
        /// </summary>
        public override SpcfCalendar Copy()
        {
            SpcfCalendarImpl lNewDate = new SpcfCalendarImpl(this.mThirdPartyDateTime);
            lNewDate.mThirdPartyGregorianCalendar = (GregorianCalendar)this.mThirdPartyGregorianCalendar.Clone();
            return lNewDate;
        }

        public override bool IsUTC()
        {
            return mThirdPartyDateTime.Kind == DateTimeKind.Utc;
        }

        public override bool IsLocal()
        {
            return mThirdPartyDateTime.Kind == DateTimeKind.Local;
        }

        public string ISO8601
        {
            get
            {
                return ToISO8601();
            }
            set
            {
                mThirdPartyDateTime = ((SpcfCalendarImpl)SpcfCalendar.FromISO8601(value)).ToSpecific();
            }
        }

        /// <summary>
        /// Null is rejected first, and only SpcfTimeZone.LocalTimeZone passes.
        /// </summary>
        private void AssertLocalTimeZone(SpcfTimeZone zone)
        {
            SpcfParamValidator.CheckIsNotNull(zone, @"zone");
            if (zone != SpcfTimeZone.LocalTimeZone)
            {
                throw new SpcfIllegalArgumentException("Currently only local time-zone is supported.");
            }
        }

        /// <summary>
        /// Every field is range-checked before the DateTime is built, so bad input gets a message
        /// naming the field instead of a bare ArgumentOutOfRangeException. The UTC range check then
        /// runs on the finished value, so a Local 1600-01-01 00:00 in a zone east of UTC becomes a
        /// 1599 UTC instant and is rejected.
        /// </summary>
        private void SetValues(int year, int month, int day, int hour, int minute, int second, int millisecond, DateTimeKind dtKind)
        {
            try
            {
                this.CheckYearMonthDayValues(year, month, day);
                this.CheckHourMinuteSecondMillisecondValues(hour, minute, second, millisecond);
                // If the dtKind param passed in is Unspecified - this means the person who
                // is making this invocation want to determine the UTC / Local setting as per
                // application logic rather than trusting the .NET Framework classes that may
                // not know about this. We default this to UTC.
                if (dtKind == DateTimeKind.Unspecified)
                {
                    dtKind = DateTimeKind.Utc;
                }
                DateTime newDT;
            
                newDT = new DateTime(year, month, day, hour, minute, second, millisecond, mThirdPartyGregorianCalendar, dtKind);

                CheckDateRange(newDT);
                this.mThirdPartyDateTime = newDT;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }
    }
}
