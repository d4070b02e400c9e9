/*
 * Checks the text helpers: string builder editing, splitting with empty fields and with a limit,
 * and regular expressions with POSIX classes. It also covers number and date formatting with
 * Java-style patterns and ISO 8601 round trips in the local time zone.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.Portability.Util;
using Xunit;

namespace Client.Tests.Portability
{
    public class TextTests
    {
        [Fact]
        public void StringBuilderAppendsInsertsAndDeletes()
        {
            SpcfStringBuilder sb = SpcfStringBuilder.CreateInstance("ab");
            // Trace: "ab" becomes "ab12c", then "xab12c", and deleting from 1 up to 2 removes "a",
            // giving "xb12c".
            sb.Append(12).Append('c').Insert(0, "x").Delete(1, 2);
            Assert.Equal("xb12c", sb.ToString());
            Assert.Equal(5, sb.Length);
        }

        [Fact]
        public void SplitKeepsEmptyFields()
        {
            Assert.Equal(new[] { "a", "b", "", "c" }, SpcfStringUtil.Split("a,b,,c", ","));
            // With a limit of 2 the split stops after the first separator and keeps the rest
            // whole.
            Assert.Equal(new[] { "a", "b,,c" }, SpcfStringUtil.Split("a,b,,c", ",", 2));
        }

        [Fact]
        public void PatternFindsPosixClassesAndRejectsBadRegex()
        {
            SpcfMatcher matcher = SpcfPattern.CreateInstance("\\p{Digit}+").Matcher("ab12cd");
            Assert.True(matcher.Find());
            Assert.Equal("12", matcher.Group());
            // Start is the index of the match's first character, which is 2 for "12" in "ab12cd".
            // A second Find has nothing left to match.
            Assert.Equal(2, matcher.Start());
            Assert.False(matcher.Find());
            Assert.Throws<SpcfPatternSyntaxException>(() => SpcfPattern.CreateInstance("(a"));
        }

        [Fact]
        public void NumberFormatFormatsAndParses()
        {
            Assert.Equal("1,234.50", SpcfNumberFormat.Format(1234.5, "#,##0.00"));
            Assert.Equal(42L, SpcfNumberFormat.ParseLong("42"));
        }

        [Fact]
        public void DateFormatParsesAndFormatsJavaPatterns()
        {
            // The month comes first in this pattern, so "03/02/2007" is March 2, and Month counts
            // from 1.
            SpcfCalendar cal = SpcfDateFormat.Parse("03/02/2007", "MM/dd/yyyy");
            Assert.Equal(2007, cal.Year);
            Assert.Equal(3, cal.Month);
            Assert.Equal(2, cal.Day);
            Assert.Equal("2007-03-02", SpcfDateFormat.Format(cal, "yyyy-MM-dd"));

            SpcfDateFormat format = SpcfDateFormat.CreateInstance();
            format.SetPattern("yyyy-MM-dd");
            Assert.Throws<SpcfFormatException>(() => format.Parse("not a date"));
        }

        [Fact]
        public void CalendarRoundTripsIso8601InLocalTimeZone()
        {
            SpcfCalendar cal = SpcfCalendar.CreateInstance(2007, 3, 2, 9, 5, 7, 45, SpcfTimeZone.LocalTimeZone);
            SpcfCalendar back = SpcfCalendar.FromISO8601(cal.ToISO8601());
            // The ISO 8601 string must keep the milliseconds and the local offset for both the
            // instant and the hour to survive the round trip.
            Assert.Equal(cal.TimeInMilliseconds, back.TimeInMilliseconds);
            Assert.Equal(9, back.Hour);

            Assert.Same(SpcfTimeZone.LocalTimeZone, SpcfTimeZone.LocalTimeZone);
            long offset = (long)TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(2007, 3, 2, 9, 5, 7)).TotalMilliseconds;
            // The offset for the same local moment is taken from .NET's TimeZone, so the two must
            // agree, daylight saving included.
            Assert.Equal(offset, SpcfTimeZone.LocalTimeZone.GetOffset(cal.TimeInMilliseconds));
        }
    }
}
