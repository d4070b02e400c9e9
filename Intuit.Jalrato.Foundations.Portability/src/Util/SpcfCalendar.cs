using System;



namespace Intuit.Jalrato.Foundations.Portability.Util
{
	/// <summary>
	/// <para/>
	/// This class represents a calendar. Note all methods data members of this class
	/// are immutable in nature, meaning, that any method that would modify the values
	/// will instead return a new instance of SpcfCalendar. In this way, methods are never mutating the data
	/// that is hidden behind the Calendar abstraction. If methods were mutating in nature,
	/// then toString, hashCode, and equals would not be accurate over time.<p/>
	/// 
	/// Implementations of this interface will need to be careful what time zones should be supported.
	/// </summary>
	[Serializable]
	public abstract class SpcfCalendar
	{
	  private const long serialVersionUID = -3984644784731367972L;
	  /// <summary>
	  /// Constant defining the largest long value that a SpcfCalendar object can represent.
	  /// The actual time represented by MaxMillisecond is "Dec 31 23:59:59.999 UTC 9999."
	  /// This number is equivalent to 253402300799999.
	  /// </summary>
	  public const long MaxMillisecond = 253402300799999L;
	  /// <summary>
	  /// Constant defining the smallest long value that a SpcfCalendar object can
	  /// represent. The actual time represented by MinMillisecond is
	  /// "Jan 01 00:00:00 UTC 1600." This number is equivalent to -11676096000000
	  /// in milliseconds.
	  /// </summary>
	  public const long MinMillisecond = -11676096000000L;

	  /// <summary>
	  /// The SpcfCalendar object instance. We do not want to continuously create instances
	  /// of SpcfCalendar if we do not need to.
	  /// </summary>
	  protected static SpcfCalendar sCalendar;

	  //--------------- FROM java.util.Calendar -------------------------------

	  /// <summary>
	  /// Sunday </summary>
	  public const int Sunday = 1;

	  /// <summary>
	  /// Monday </summary>
	  public const int Monday = 2;

	  /// <summary>
	  /// Tuesday </summary>
	  public const int Tuesday = 3;

	  /// <summary>
	  /// Wednesday </summary>
	  public const int Wednesday = 4;

	  /// <summary>
	  /// Thursday </summary>
	  public const int Thursday = 5;

	  /// <summary>
	  /// Friday </summary>
	  public const int Friday = 6;

	  /// <summary>
	  /// Saturday </summary>
	  public const int Saturday = 7;

	  /// <summary>
	  /// January </summary>
	  public const int January = 1;

	  /// <summary>
	  /// February </summary>
	  public const int February = 2;

	  /// <summary>
	  /// March </summary>
	  public const int March = 3;

	  /// <summary>
	  /// April </summary>
	  public const int April = 4;

	  /// <summary>
	  /// May </summary>
	  public const int May = 5;

	  /// <summary>
	  /// June </summary>
	  public const int June = 6;

	  /// <summary>
	  /// July </summary>
	  public const int July = 7;

	  /// <summary>
	  /// August </summary>
	  public const int August = 8;

	  /// <summary>
	  /// September </summary>
	  public const int September = 9;

	  /// <summary>
	  /// October </summary>
	  public const int October = 10;

	  /// <summary>
	  /// November </summary>
	  public const int November = 11;

	  /// <summary>
	  /// December </summary>
	  public const int December = 12;

	  /// <summary>
	  /// Both are null until the static constructor assigns them from the shared calendar. They
	  /// come from DoGetMaxDate and DoGetMinDate, not from the MaxMillisecond and MinMillisecond
	  /// constants.
	  /// </summary>
	  public static readonly SpcfCalendar MaxDate;
	  public static readonly SpcfCalendar MinDate;

	  public SpcfCalendar()
	  {
	  }

	  /// <summary>
	  /// Runs once, before the first use of any static member. If the factory or DoGetMaxDate or
	  /// DoGetMinDate throws here, every later use of the type fails with
	  /// TypeInitializationException.
	  /// </summary>
	  static SpcfCalendar()
	  {
		// Must come first: the two lines below call instance methods on this object. Parse and Now
		// also go through this one shared instance.
		sCalendar = SpcfFactory.Instance.CreateCalendar();

		// MaxDate is assigned before MinDate, and both are still null while their Do methods run.
		MaxDate = sCalendar.DoGetMaxDate();
		MinDate = sCalendar.DoGetMinDate();
	  }

	  /// <summary>
	  /// This method parses a string given the string representation of the date and the pattern
	  /// that the date is expressed in. The pattern may be arbitrary. Currenttly, the following patterns are
	  /// supported.
	  /// <ul>
	  /// <li>yyyy-MM-dd</li>
	  /// <li>yyyy-MM-ddZ</li>
	  /// <li>yyyy-MM-ddTHH:mm:ss.SSS</li>
	  /// <li>yyyy-MM-ddTHH:mm:ss.SSSZ</li>
	  /// <li> yyyy-MM-dd'T'hh:mm:ss.SSS a </li>
	  /// <li>yyyy-MM-ddThh:mm:ss.SSS a</li>
	  /// <li>yyyy-MM-ddThh:mm:ss.SSS a</li>
	  /// <li> yyyy-MM-ddTHH:mm:ss.SSS a </li>
	  /// </ul>
	  /// </summary>
	  /// <returns> A date objects that represents the parsed date and pattern string. </returns>
	  /// <exception cref="SpcfParseException"> Occurs if the parse of the date in accordance with the pattern is unsuccessful.
	  ///             Also occurs if the pattern is not recognized. </exception>
	  public static SpcfCalendar Parse(string pattern, string dateString)
	  {
		// DoParse runs on the shared instance, so the factory's calendar implementation decides
		// which patterns are supported.
		return sCalendar.DoParse(pattern, dateString);
	  }

	  /// <summary>
	  /// This method parses a string given the string representation of the date in ISO 8601 format.
	  /// </summary>
	  /// <param name="date">
	  /// String representation of the date in ISO 8601 format. </param>
	  /// <returns> A SpcfCalendar object that represents the date that was parsed </returns>
	  /// <exception cref="SpcfParseException"></exception>
	  public static SpcfCalendar FromISO8601(string date)
	  {
		// Goes through SpcfDateFormat, not DoParse, so ISO 8601 parsing does not depend on the
		// shared calendar's pattern list.
		return Intuit.Jalrato.Foundations.Portability.Text.SpcfDateFormat.Parse(date, Intuit.Jalrato.Foundations.Portability.Text.SpcfDateTimeEnum.Iso8601);
	  }

	  /// <summary>
	  /// Converts to UTC first and then builds the fields by hand. For example, 2 March 2007 at
	  /// 9:05:07.045 UTC gives "2007-03-02T09:05:07.045Z". The year is not padded; within the
	  /// MinMillisecond to MaxMillisecond range it always has four digits.
	  /// </summary>
	  public virtual string ToISO8601()
	  {
		SpcfStringBuilder sb = SpcfStringBuilder.CreateInstance();
		SpcfCalendar utc = ToUtc();

		sb.Append(utc.Year);
		sb.Append('-');
		// Values below 10 get one leading zero, so month 3 becomes "03".
		if (utc.Month < 10)
		{
		  sb.Append('0');
		}
		sb.Append(utc.Month);
		sb.Append('-');

		if (utc.Day < 10)
		{
		  sb.Append('0');
		}
		sb.Append(utc.Day);
		sb.Append('T');

		if (utc.Hour < 10)
		{
		  sb.Append('0');
		}
		sb.Append(utc.Hour);
		sb.Append(':');

		if (utc.Minute < 10)
		{
		  sb.Append('0');
		}
		sb.Append(utc.Minute);
		sb.Append(':');

		if (utc.Second < 10)
		{
		  sb.Append('0');
		}
		sb.Append(utc.Second);
		sb.Append('.');

		// Both checks apply to values below 10, giving three digits: 5 becomes "005", 45 becomes
		// "045", 978 stays "978".
		if (utc.Millisecond < 100)
		{
		  sb.Append('0');
		}
		if (utc.Millisecond < 10)
		{
		  sb.Append('0');
		}
		sb.Append(utc.Millisecond);
		// The literal Z is correct only because the fields were read from the ToUtc result.
		sb.Append('Z');

		return sb.ToString();
	  }

	  /// <summary>
	  /// Converts the symbolic time to UTC. Note: It doesnt not need to be converted
	  /// anywhere but here for legacy reasons. UTC is equal to a time zone offset of 0.
	  /// 
	  /// </summary>
	  public virtual SpcfCalendar ToUtc()
	  {
		// Keeps the same instant through TimeInMilliseconds. ToISO8601 reads the hour fields of
		// this result and appends Z, so CreateInstance(long) must yield a UTC calendar.
		return CreateInstance(TimeInMilliseconds);
	  }

	  /// <summary>
	  /// Converts the symbolic time to the time zone specified by the implementation in CreateCalendar. By
	  /// default, this method will convert time to the same time zone as the localized machine.
	  /// 
	  /// </summary>
	  public virtual SpcfCalendar ToLocal()
	  {
		// Same instant, shown in the machine's local zone. TimeInMilliseconds stays unchanged.
		return CreateInstance(TimeInMilliseconds, SpcfTimeZone.LocalTimeZone);
	  }

	  public abstract bool IsUTC();

	  public abstract bool IsLocal();
	  /// <summary>
	  /// Gets the day representation of the calendar </summary>
	  /// <returns> Returns an integer representation of the day. </returns>
	  public abstract int Day {get;}

	  /// <summary>
	  /// Gets the hour representation of this calendar </summary>
	  /// <returns> Returns an integer representation of the hour. </returns>
	  public abstract int Hour {get;}

	  /// <summary>
	  /// Gets the millisecond representation of this calendar </summary>
	  /// <returns> Returns an integer representation of the millisecond. </returns>
	  public abstract int Millisecond {get;}

	  /// <summary>
	  /// Gets the minute representation of the calendar </summary>
	  /// <returns> Returns an integer representation of the minute. </returns>
	  public abstract int Minute {get;}

	  /// <summary>
	  /// Gets the month representation of the calendar </summary>
	  /// <returns> Returns an integer representation of the month. </returns>
	  public abstract int Month {get;}

	  /// <summary>
	  /// Gets the seconds representation of the calendar </summary>
	  /// <returns> Returns an integer representation of the second. </returns>
	  public abstract int Second {get;}

	  /// <summary>
	  /// Gets the number of milliseconds that have elapsed until this time. The number returned will
	  /// be in terms of UTC.
	  /// <para/>
	  /// Adding milliseconds via Methods in classes that implement this interface will produce side affects across
	  /// all Methods and implementations. To avoid this dependency. Call Subtract(new SpcfCalendar(0))
	  /// </summary>
	  /// <returns> Gets how many milliseconds have elapsed until this time (as per UTC time zone). </returns>
	  public abstract long TimeInMilliseconds {get;}

	  /// <summary>
	  /// Gets the year representation of the calendar </summary>
	  /// <returns> Returns an integer representation of the year. </returns>
	  public abstract int Year {get;}

	  /// <summary>
	  /// Gets the day of the year. This notion is the number of days in the year of this particular Calendar.
	  /// </summary>
	  /// <returns> Returns an integer representation of the day of the year. </returns>
	  public abstract int DayOfYear {get;}

	  /// <summary>
	  /// Gets the day of the week. This notion is the number of the day of the week in a week that
	  /// this calendar represents.
	  /// </summary>
	  /// <returns> Returns an integer representatino of the day of the week.  </returns>
	  public abstract int DayOfWeek {get;}

	  /// <summary>
	  /// Gets the number of the days in the month. The number that is returned depends on the implementation
	  /// of the SpcfCalendar. An example is that FebSimpleDate will have 29 days in a leap year, whereas a
	  /// regular year will have 28 days in February.
	  /// </summary>
	  /// <returns> Returns the number of days in the month. </returns>
	  public abstract int DaysInMonth {get;}

	  /// <summary>
	  /// Gets the number of days int he year. </summary>
	  /// <returns> Returns how many days are in the year </returns>
	  public abstract int DaysInYear {get;}



	  /// <summary>
	  /// Adds days to the value of this SpcfCalendar object.
	  /// </summary>
	  public abstract void AddDays(int days);

	  /// <summary>
	  /// Adds hours to the value of this SpcfCalendar object.
	  /// </summary>
	  public abstract void AddHours(int hours);

	  /// <summary>
	  /// Adds milliseconds to the value of this SpcfCalendar object.
	  /// </summary>
	  public abstract void AddMilliseconds(int milliseconds);

	  /// <summary>
	  /// Adds minutes to the value of this SpcfCalendar object.
	  /// </summary>
	  public abstract void AddMinutes(int minutes);

	  /// <summary>
	  /// Adds months to the value of this SpcfCalendar object. </summary>
	  public abstract void AddMonths(int months);

	  /// <summary>
	  /// Adds seconds to the value of this SpcfCalendar object.
	  /// </summary>
	  public abstract void AddSeconds(int seconds);

	  /// <summary>
	  /// Adds whole weeks to the SpcfCalendar object.
	  /// </summary>
	  public virtual void AddWeeks(int weeks)
	  {
		// 7 * weeks overflows int when the absolute value of weeks exceeds 306,783,378. In C#'s
		// default unchecked context the product wraps instead of throwing.
		AddDays(7 * weeks);
	  }

	  /// <summary>
	  /// Adds years to the value of this SpcfCalendar object.
	  /// </summary>
	  public abstract void AddYears(int years);

	  /// <summary>
	  /// Returns whether the value of this SpcfCalendar object occurs after the value of the
	  /// SpcfCalendar object that is passed in as an argument.
	  /// </summary>
	  /// <returns> Boolean value of whether this SpcfCalendar object occurs after the passed in SpcfCalendar </returns>
	  public abstract bool After(SpcfCalendar calendar);

	  /// <summary>
	  /// Returns whether the value of this SpcfCalendar object occurs before the value of the
	  /// SpcfCalendar object that is passed in as an argument.
	  /// </summary>
	  /// <returns> Boolean value of whether this SpcfCalendar object occurs before the passed in SpcfCalendar </returns>
	  public abstract bool Before(SpcfCalendar calendar);

	  /// <summary>
	  /// <para>
	  /// Compares this object to another object. 
	  /// </para>
	  /// </summary>
	  /// <param name="o">
	  /// The Object to compare against.
	  /// </param>
	  /// <returns>
	  /// -1 if this object is less in time to the object 
	  /// specified,
	  /// 0 if they are equal, and 
	  /// 1 if this object is greater in time than the object
	  /// specified.
	  /// </returns>
	  /// <exception cref="SpcfIllegalArgumentException"></exception>
	  public abstract int CompareTo(object o);

	  // much thought should be put into the comparison of Calendars with non-exact same implementations
	  // Especially the current simple date and the GregorianCalendar with regards to UTC time zones.
	  /// <summary>
	  /// Compares the value of the current calendar against the value as specified by
	  /// the parameter. If the difference is 0 milliseconds, then equal or UTC time is
	  /// returned.
	  /// </summary>
	  /// <returns>
	  /// <code>true</code> if the value of the current calendar and the
	  ///         parameter calendar is equal.
	  /// </returns>
	  /// <exception cref="com.intuit.jalrato.foundations.portability.SpcfIllegalArgumentException"> </exception>
	  public abstract override bool Equals(object val);

	  /// <summary>
	  /// Converts this Calendar implementation into a string given the requested pattern
	  /// <para/>
	  /// All letters unless enclosed in single quotes are interpreted as pattern letters representing the
	  /// calendar fields. For example,
	  /// <Verbatim>
	  /// "yyyy.MM.dd G 'at' hh:mm:ss Z"
	  /// </Verbatim>
	  /// May lead to a result such as, 2006.12.31 AD at 03:58:23 PST.
	  /// <p>
	  /// Letters regardless of case are allowed as pattern letters. The following patterns are supported:
	  /// <pre>
	  /// Letter      Date or Time Component          Presentation                   Examples
	  /// ------      ----------------------          ------------                   --------
	  /// G           Era designator                  Text                           AD
	  /// y           Year                            Number                        1996
	  /// M           Month in year                   Text and Number               July and 07
	  /// d           Day in month                    Number                          10
	  /// h           Hour in am/pm (1~12)            Number                          12
	  /// H           Hour in day (0~23)              Number                          0
	  /// m           Minute in hour                  Number                          30
	  /// s           Second in minute                Number                          55
	  /// S           Millisecond                     Number                         978
	  /// a           Am/pm marker                    Text                           PM
	  /// </pre>
	  /// </p>
	  /// </summary>
	  public abstract string Format(string pattern);

	  /// <summary>
	  /// Must agree with Equals: calendars that compare equal must return the same hash.
	  /// </summary>
	  public abstract override int GetHashCode();

	  /// <summary>
	  /// Sets all the fields of the SpcfCalendar implementation with the supplied values
	  /// </summary>
	  public abstract void SetValues(int year, int month, int day, int hour, int minute, int second, int millisecond);

	  /// <summary>
	  /// Months use the constants above, so January is 1 and December is 12.
	  /// </summary>
	  public abstract void SetValues(int year, int month, int day);

	  /// <summary>
	  /// Returns the number of milliseconds that have elapsed from this SpcfCalendar
	  /// object to the calendar calendar object passed as an argument. A negative value
	  /// indicates that this calendar object transpires (i.e. comes earlier) before
	  /// the calendar argument object. A value of 0 indicates that this calendar object
	  /// transpires at the exact same time as the calendar argument object.
	  /// 
	  /// @parameter calendar a SpcfCalendar object instance lesser than, greater than
	  /// or at the exact same time as this calendar object instance.
	  /// </summary>
	  public abstract long Subtract(SpcfCalendar calendar);

	  /// <summary>
	  /// Converts this SpcfCalendar object instance to a String representation.
	  /// </summary>
	  public abstract override string ToString();


	  /// <summary>
	  /// Creates a "copy" of the calendar and returns it.
	  /// </summary>
	  /// <returns>
	  /// A "copy" of the calendar.
	  /// </returns>
	  public abstract SpcfCalendar Copy();

	  /// <summary>
	  /// Gets an instance of the SpcfCalendar based on the time zone of the implementation. If a
	  /// specific time zone is desired use Createnstance(SpcfTimeZone zone)
	  /// <para/>
	  /// This instance is initialized to the calendar default time zone
	  /// and locale.
	  /// </summary>
	  /// <returns>
	  /// SpcfCalendar's default implementation. </returns>
	  public static SpcfCalendar CreateInstance()
	  {
		// Each call returns a new calendar from the factory, not the shared sCalendar.
		return SpcfFactory.Instance.CreateCalendar();
	  }

	  /// <summary>
	  /// Gets an instance of the SpcfCalendar based on the time zone of the implementation. If a
	  /// specific time zone is desired use Createnstance(SpcfTimeZone zone) as the underlying implementation
	  /// may not support your time zone thinking.
	  /// </summary>
	  /// <returns>
	  /// SpcfCalendar's default implementation.
	  /// </returns>
	  public static SpcfCalendar CreateInstance(SpcfTimeZone zone)
	  {
		// The zone is passed to the factory unchanged. Support for a given zone depends on the
		// implementation.
		return SpcfFactory.Instance.CreateCalendar(zone);
	  }

	  /// <summary>
	  /// Gets an instance of the SpcfCalendar based on the year, month, day, hour, minute,
	  /// second, and millisecond values.
	  /// <para/>
	  /// Builds up an instance of SpcfCalendar given its universal time string representation in the
	  /// following format: yyyy-MM-dd'T'HH:mm:ss.SSSZ where: 
	  /// <blockquote><table border=0 cellspacing=3 cellpadding=0 summary="Chart explaining symbols">
	  /// <tr bgcolor="#ccccff">
	  /// <th align=left>Symbol
	  /// <th align=left>Meaning
	  /// <th align=left>Presentation
	  /// <th align=left>Example
	  /// <tr>
	  /// <td><code>y</code>
	  /// <td>year
	  /// <td>(Number)
	  /// <td><code>1998</code>
	  /// <tr bgcolor="#eeeeff">
	  /// <td><code>M</code>
	  /// <td>month in year
	  /// <td>(Number)
	  /// <td><code>1, 2, ..., 12</code>
	  /// <tr>
	  /// <td><code>d</code>
	  /// <td>day in month
	  /// <td>(Number)
	  /// <td><code>1, 2, ..., 31</code>
	  /// <tr bgcolor="#eeeeff">
	  /// <td><code>H</code>
	  /// <td>hour in day (0-23)
	  /// <td>(Number)
	  /// <td><code>0, 1, 2, ..., 23</code>
	  /// <tr>
	  /// <td><code>m</code>
	  /// <td>minute in hour
	  /// <td>(Number)
	  /// <td><code>0, 1, 2, ..., 59</code>
	  /// <tr bgcolor="#eeeeff">
	  /// <td><code>s</code>
	  /// <td>second in minute
	  /// <td>(Number)
	  /// <td><code>0, 1, 2, ..., 59</code>
	  /// <tr>
	  /// <td><code>S</code>
	  /// <td>millisecond
	  /// <td>(Number)
	  /// <td><code>0, 1, 2, ..., 999</code>
	  /// <tr bgcolor="#eeeeff">
	  /// <td>SpcfCalendar
	  /// </table></blockquote>
	  /// 
	  /// </summary>
	  public static SpcfCalendar CreateInstance(int year, int month, int day, int hour, int minute, int second, int millisecond)
	  {
		// Months are 1 to 12 (January = 1), hours 0 to 23, milliseconds 0 to 999, per the table
		// above. No time zone is given, so the factory's default zone applies.
		return SpcfFactory.Instance.CreateCalendar(year, month, day, hour, minute, second, millisecond);
	  }

	  public static SpcfCalendar CreateInstance(int year, int month, int day, int hour, int minute, int second, int millisecond, SpcfTimeZone zone)
	  {
		// Same fields as the overload above, interpreted in the given zone.
		return SpcfFactory.Instance.CreateCalendar(year, month, day, hour, minute, second, millisecond, zone);
	  }

	  public static SpcfCalendar CreateInstance(int year, int month, int day)
	  {
		// Date only; the factory decides the time of day and zone.
		return SpcfFactory.Instance.CreateCalendar(year, month, day);
	  }

	  public static SpcfCalendar CreateInstance(int year, int month, int day, SpcfTimeZone zone)
	  {
		return SpcfFactory.Instance.CreateCalendar(year, month, day, zone);
	  }

	  /// <summary>
	  /// Gets an instance of the SpcfCalendar based on the amount of milliseconds that have
	  /// elapsed since UTC time. This method will construct a SpcfCalendar with its
	  /// entire network state based on those milliseconds.
	  /// </summary>
	  /// <returns>
	  /// SpcfCalendar's default implementation.
	  ///
	  /// </returns>
	  public static SpcfCalendar CreateInstance(long milliseconds)
	  {
		// Milliseconds are counted from the same origin as TimeInMilliseconds. MinMillisecond and
		// MaxMillisecond state the representable range.
		return SpcfFactory.Instance.CreateCalendar(milliseconds);
	  }

	  public static SpcfCalendar CreateInstance(long milliseconds, SpcfTimeZone zone)
	  {
		// The same instant as the overload above, shown in the given zone.
		return SpcfFactory.Instance.CreateCalendar(milliseconds, zone);
	  }

	  /// <summary>
	  /// Provides the time equal to the very instant of the method call
	  /// </summary>
	  public static SpcfCalendar Now
	  {
		  get
		  {
			// Each read asks the shared instance for a new value, so two reads can differ.
			return sCalendar.DoGetNow();
		  }
	  }

	  // -------------- Abstract Methods ------------------
	  /// <summary>
	  /// Returns an instance of SpcfCalendar given the abstraction.
	  /// </summary>
	  /// <param name="pattern"> String of what the date pattern format is in. </param>
	  /// <param name="dateString"> String representation of the date to parse. </param>
	  /// <returns> Returns a populated instance of SpcfCalendar. </returns>
	  protected abstract SpcfCalendar DoParse(string pattern, string dateString);

	  /// <summary>
	  /// Returns an instance of SpcfCalendar with a date equal to the current instant in time. </summary>
	  /// <returns> Returns a populated instance of SpcfCalendar. </returns>
	  protected abstract SpcfCalendar DoGetNow();

	  /// <summary>
	  /// Called only from the static constructor, while MaxDate and MinDate are still null.
	  /// Implementations must not read them here.
	  /// </summary>
	  protected abstract SpcfCalendar DoGetMaxDate();

	  protected abstract SpcfCalendar DoGetMinDate();

	}
}
