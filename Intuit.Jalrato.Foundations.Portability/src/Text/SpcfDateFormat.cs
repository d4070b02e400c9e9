using System;
using System.Globalization;

using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// Formats and parses dates with patterns in the Java SimpleDateFormat notation (for example
	/// "MM/dd/yyyy" or "yyyy/MM/dd HH:mm:ss.S", where S is milliseconds). The static helpers build
	/// a new formatter on each call, so no state is shared between calls. Text that does not match
	/// the pattern gives a SpcfFormatException.
	/// </summary>
	public abstract class SpcfDateFormat
	{
		private static readonly System.Text.RegularExpressions.Regex sIso8601 = new System.Text.RegularExpressions.Regex(
			@"^\d{4}-\d{2}-\d{2}(T\d{2}:\d{2}(:\d{2}(\.\d+)?)?)?(Z|[+-]\d{2}:?\d{2})?$");

		public static SpcfDateFormat CreateInstance()
		{
			return SpcfFactory.Instance.CreateDateFormat();
		}

		public static SpcfDateFormat CreateInstance(SpcfLocaleInfo localeInfo)
		{
			return SpcfFactory.Instance.CreateDateFormat(localeInfo);
		}

		public static String Format(SpcfCalendar calendar, String pattern)
		{
			// The pattern must be set before Format, because it configures this fresh instance.
			SpcfDateFormat instance = SpcfFactory.Instance.CreateDateFormat();
			instance.SetPattern(pattern);
			return instance.Format(calendar);
		}

		public static SpcfCalendar Parse(String date, String pattern)
		{
			SpcfDateFormat instance = SpcfFactory.Instance.CreateDateFormat();
			instance.SetPattern(pattern);
			return instance.Parse(date);
		}

		/// <summary>
		/// Parses text in one of the standard forms. The result is a calendar in the local time
		/// zone for the same instant.
		/// </summary>
		public static SpcfCalendar Parse(String date, SpcfDateTimeEnum dateTimeEnum)
		{
			SpcfParamValidator.CheckIsNotNull(date, "date");
			SpcfParamValidator.CheckIsNotNull(dateTimeEnum, "dateTimeEnum");
			DateTimeOffset instant;
			// Without an offset the text is read as UTC, the form ToISO8601 writes.
			if (!sIso8601.IsMatch(date) || !DateTimeOffset.TryParse(date, CultureInfo.InvariantCulture,
				DateTimeStyles.AssumeUniversal, out instant))
			{
				throw new SpcfFormatException("Not an ISO 8601 date: " + date);
			}
			return SpcfCalendar.CreateInstance(instant.ToUnixTimeMilliseconds(), SpcfTimeZone.LocalTimeZone);
		}

		/// <summary>
		/// Returns a string, whose meaning is defined by the implementation.
		/// </summary>
		public abstract String SetPattern(String pattern);

		public abstract String Format(SpcfCalendar calendar);

		public abstract SpcfCalendar Parse(String date);
	}
}
