/*
 * Compiles a SimpleDateFormat-style pattern once, in SetPattern, into a list of PatternField runs
 * and literals, and then walks that list in both Format and Parse. Format writes each field from
 * the calendar's fields, taking names from mLocale's DateTimeFormatInfo. Parse walks the same list
 * over the input with a moving position and collects the raw field values. It then combines the
 * hour fields, resolves a day of year, checks ranges and builds a SpcfCalendarImpl. SetPattern
 * must be called before Format or Parse, which otherwise throw SpcfFormatException. mLocale is
 * fixed at construction, and mPattern and mFields are always replaced together.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
#region Class SpcfDateFormatImpl

/// <summary>
/// Formats and parses dates with Java SimpleDateFormat patterns: G y M d E u a H k K h m s S D z
/// Z X, text in single quotes, '' for a quote. Names come from the chosen culture. Parsing is
/// strict: the whole text must match, numbers take any count of digits unless the next field is
/// also a number, a two-digit year for "yy" falls within 80 years before and 20 after today, and
/// every field must lie in its range; anything else throws SpcfFormatException. A date without a
/// zone is read with its fields as they stand (a UTC calendar, like SpcfCalendar.CreateInstance);
/// a date with a zone is moved to UTC. Format writes the calendar's own fields.
/// </summary>
public class SpcfDateFormatImpl : SpcfDateFormat
{
    public SpcfDateFormatImpl()
    {
        // The current culture is captured once here; later changes to the current culture do not
        // affect this instance.
        mLocale = CultureInfo.CurrentCulture;
    }

    public SpcfDateFormatImpl( SpcfLocaleInfo localeInfo )
    {
        // The portable locale is converted to a CultureInfo once, at construction.
        mLocale = SpcfLocaleInfoUtility.GetCultureInfo( localeInfo );
    }

    /// <summary>
    /// The pattern is fully checked before it replaces the current one, so a rejected pattern
    /// keeps the previous one. Returns the previous pattern, which is null on the first call.
    /// </summary>
    public override String SetPattern( String pattern )
    {
        SpcfParamValidator.CheckIsNotNull( pattern, "pattern" );
        // Compile throws on a bad pattern before any field is assigned, which is what keeps the
        // previous pattern in that case.
        List<PatternField> fields = Compile( pattern );
        String oldPattern = mPattern;
        mPattern = pattern;
        mFields = fields;
        return oldPattern;
    }

    public override String Format( SpcfCalendar calendar )
    {
        SpcfParamValidator.CheckIsNotNull( calendar, "calendar" );
        CheckPatternSet();
        DateTimeFormatInfo names = mLocale.DateTimeFormat;
        StringBuilder text = new StringBuilder();
        foreach ( PatternField field in mFields ) {
            int count = field.Count;
            switch ( field.Letter ) {
                case '\0': text.Append( field.Literal ); break;
                // The era is written as the fixed text "AD" or "BC", not as a culture name.
                case 'G': text.Append( calendar.Year > 0 ? "AD" : "BC" ); break;
                case 'y':
                case 'Y':
                    // "yy" writes the last two digits, so 2024 gives "24" and 2005 gives "05". Any
                    // other count pads to that many digits: "y" gives "2024" and "yyyyy" gives
                    // "02024".
                    if ( count == 2 ) AppendNumber( text, calendar.Year % 100, 2 );
                    else AppendNumber( text, calendar.Year, count );
                    break;
                case 'M':
                case 'L':
                    // A count of four or more writes the full month name and three writes the
                    // abbreviation; shorter counts write a number. Month - 1 indexes the
                    // zero-based name arrays, so March with "MMM" reads AbbreviatedMonthNames[2].
                    if ( count >= 4 ) text.Append( names.MonthNames[calendar.Month - 1] );
                    else if ( count == 3 ) text.Append( names.AbbreviatedMonthNames[calendar.Month - 1] );
                    else AppendNumber( text, calendar.Month, count );
                    break;
                case 'd': AppendNumber( text, calendar.Day, count ); break;
                case 'D': AppendNumber( text, calendar.DayOfYear, count ); break;
                case 'E':
                    // DayOfWeek counts from Sunday = 0, which matches the order of the DayNames
                    // arrays. "E" to "EEE" write the abbreviation and "EEEE" or longer the full
                    // name.
                    int dayOfWeek = (int)GetDateTime( calendar ).DayOfWeek;
                    text.Append( count >= 4 ? names.DayNames[dayOfWeek] : names.AbbreviatedDayNames[dayOfWeek] );
                    break;
                case 'u':
                    int isoDay = (int)GetDateTime( calendar ).DayOfWeek;
                    // Maps to ISO numbering, Monday = 1 to Sunday = 7, by turning Sunday's 0 into
                    // 7.
                    AppendNumber( text, isoDay == 0 ? 7 : isoDay, count );
                    break;
                case 'a': text.Append( calendar.Hour < 12 ? AmText : PmText ); break;
                case 'H': AppendNumber( text, calendar.Hour, count ); break;
                // 'k' runs 1-24, so midnight is 24. 'K' runs 0-11. 'h' runs 1-12, so hours 0 and
                // 12 give 12 and hour 13 gives 1.
                case 'k': AppendNumber( text, calendar.Hour == 0 ? 24 : calendar.Hour, count ); break;
                case 'K': AppendNumber( text, calendar.Hour % 12, count ); break;
                case 'h': AppendNumber( text, calendar.Hour % 12 == 0 ? 12 : calendar.Hour % 12, count ); break;
                case 'm': AppendNumber( text, calendar.Minute, count ); break;
                case 's': AppendNumber( text, calendar.Second, count ); break;
                // Milliseconds are padded to the count, so 5 ms gives "5" with "S" and "005" with
                // "SSS".
                case 'S': AppendNumber( text, calendar.Millisecond, count ); break;
                case 'z': AppendZoneName( text, calendar ); break;
                // 'Z' always writes +hhmm, so an offset of -300 gives "-0500". 'X' writes "Z" for
                // zero, +hh for "X", +hhmm for "XX" and +hh:mm for "XXX". A +05:30 offset written
                // with "X" loses its minutes and gives "+05".
                case 'Z': AppendOffset( text, GetOffsetMinutes( calendar ), false, true ); break;
                case 'X':
                    int offset = GetOffsetMinutes( calendar );
                    if ( offset == 0 ) text.Append( 'Z' );
                    else AppendOffset( text, offset, count == 3, count != 1 );
                    break;
            }
        }
        return text.ToString();
    }

    public override SpcfCalendar Parse( String date )
    {
        SpcfParamValidator.CheckIsNotNull( date, "date" );
        CheckPatternSet();
        DateTimeFormatInfo names = mLocale.DateTimeFormat;
        // Fields missing from the pattern keep these defaults, 1970-01-01 00:00:00.000. A value of
        // -1 marks a field that was not seen.
        int year = 1970, month = 1, day = 1, dayOfYear = -1;
        int hour24 = -1, hour12 = -1, amPm = -1, minute = 0, second = 0, millisecond = 0;
        int offsetMinutes = 0;
        bool hasZone = false;
        int pos = 0;
        for ( int i = 0; i < mFields.Count; i++ ) {
            PatternField field = mFields[i];
            if ( field.Letter == '\0' ) {
                // A literal must match exactly, with ordinal comparison and case counted.
                if ( String.CompareOrdinal( date, pos, field.Literal, 0, field.Literal.Length ) != 0 ) {
                    throw Unparseable( date );
                }
                pos += field.Literal.Length;
                continue;
            }
            // Abutting numeric fields, as in "yyyyMMdd", take exactly their count of digits.
            bool abutting = i + 1 < mFields.Count && mFields[i + 1].IsNumeric;
            // The limit of 9 digits keeps the value below int overflow. With "yyyyMMdd" on
            // "20240315", y reads 4 digits (2024) and M reads 2 (3); d is the last field, so it
            // may read up to 9 digits and takes "15".
            int maxDigits = abutting ? field.Count : 9;
            int start = pos;
            switch ( field.Letter ) {
                // The era must be "BC" or "AD", with case ignored.
                case 'G': ReadName( date, ref pos, new String[] { "BC", "AD" } ); break;
                case 'y':
                case 'Y':
                    year = ReadNumber( date, ref pos, maxDigits );
                    // Only exactly two digits read for "y" or "yy" are expanded, so "yy" with
                    // "2024" keeps 2024.
                    if ( field.Count <= 2 && pos - start == 2 ) year = ExpandTwoDigitYear( year );
                    break;
                case 'M':
                case 'L':
                    if ( field.Count >= 3 ) {
                        // Full names are tried first so that "March" is not read as "Mar" with
                        // "ch" left over. Abbreviations are tried only when no full name matches,
                        // and a failure there throws.
                        int full = TryReadName( date, ref pos, names.MonthNames );
                        month = 1 + ( full >= 0 ? full : ReadName( date, ref pos, names.AbbreviatedMonthNames ) );
                    }
                    else month = ReadNumber( date, ref pos, maxDigits );
                    break;
                case 'd': day = ReadNumber( date, ref pos, maxDigits ); break;
                case 'D': dayOfYear = ReadNumber( date, ref pos, maxDigits ); break;
                case 'E':
                    if ( TryReadName( date, ref pos, names.DayNames ) < 0 ) ReadName( date, ref pos, names.AbbreviatedDayNames );
                    break;
                // The ISO day number is only range-checked.
                case 'u': CheckRange( date, ReadNumber( date, ref pos, maxDigits ), 1, 7 ); break;
                case 'a': amPm = ReadName( date, ref pos, new String[] { AmText, PmText } ); break;
                case 'H': hour24 = CheckRange( date, ReadNumber( date, ref pos, maxDigits ), 0, 23 ); break;
                // 'k' maps 24 to hour 0. 'h' maps 12 to 0, so that "12 AM" gives hour 0 and "12
                // PM" gives 12 once the PM offset is added.
                case 'k': hour24 = CheckRange( date, ReadNumber( date, ref pos, maxDigits ), 1, 24 ) % 24; break;
                case 'K': hour12 = CheckRange( date, ReadNumber( date, ref pos, maxDigits ), 0, 11 ); break;
                case 'h': hour12 = CheckRange( date, ReadNumber( date, ref pos, maxDigits ), 1, 12 ) % 12; break;
                // Minute, second and millisecond are range-checked after the loop, once every
                // field has been read.
                case 'm': minute = ReadNumber( date, ref pos, maxDigits ); break;
                case 's': second = ReadNumber( date, ref pos, maxDigits ); break;
                case 'S': millisecond = ReadNumber( date, ref pos, maxDigits ); break;
                case 'z':
                case 'Z':
                case 'X':
                    // 'z', 'Z' and 'X' all accept the same forms through ReadZone. If more than
                    // one zone field appears, the last one read wins.
                    offsetMinutes = ReadZone( date, ref pos );
                    hasZone = true;
                    break;
            }
        }
        // Text left over after the last field makes the whole input unparseable.
        if ( pos != date.Length ) {
            throw Unparseable( date );
        }

        // A 12-hour field plus PM adds 12, so "03 PM" with "hh a" gives 15. With only an H or k
        // field, AM/PM is ignored. With no hour field at all, PM alone gives 12.
        int hour = hour24 >= 0 ? hour24 : 0;
        if ( hour12 >= 0 ) hour = hour12 + ( amPm == 1 ? 12 : 0 );
        else if ( hour24 < 0 && amPm == 1 ) hour = 12;

        // The year is checked first because DateTime.IsLeapYear, DaysInMonth and the constructors
        // below throw outside 1 to 9999.
        if ( year < 1 || year > 9999 ) throw Unparseable( date );
        if ( dayOfYear >= 0 ) {
            // A day of year overrides month and day. For 2024, which is a leap year, D = 60 is Jan
            // 1 plus 59 days, which is February 29.
            CheckRange( date, dayOfYear, 1, DateTime.IsLeapYear( year ) ? 366 : 365 );
            DateTime fromDayOfYear = new DateTime( year, 1, 1 ).AddDays( dayOfYear - 1 );
            month = fromDayOfYear.Month;
            day = fromDayOfYear.Day;
        }
        CheckRange( date, month, 1, 12 );
        // The day limit depends on the year and month, so February 29 is rejected in 2023.
        CheckRange( date, day, 1, DateTime.DaysInMonth( year, month ) );
        CheckRange( date, minute, 0, 59 );
        CheckRange( date, second, 0, 59 );
        CheckRange( date, millisecond, 0, 999 );

        try {
            if ( !hasZone ) {
                // Without a zone, the fields are used exactly as they were read.
                return new SpcfCalendarImpl( year, month, day, hour, minute, second, millisecond );
            }
            // The offset is subtracted to reach UTC, so "10:00+0200" becomes 08:00 UTC. If this
            // moves past the DateTime range, the ArgumentOutOfRangeException is caught below.
            DateTime utc = new DateTime( year, month, day, hour, minute, second, millisecond, DateTimeKind.Utc ).AddMinutes( -offsetMinutes );
            return new SpcfCalendarImpl( utc );
        }
        catch ( SpcfIllegalArgumentException e ) {
            // The calendar covers 1600 to 9999 only.
            throw new SpcfFormatException( "Unparseable date: \"" + date + "\"", e );
        }
        catch ( ArgumentOutOfRangeException e ) {
            throw new SpcfFormatException( "Unparseable date: \"" + date + "\"", e );
        }
    }

#region Pattern compilation

    /// <summary>
    /// One run of a pattern letter, or a literal when Letter is '\0'.
    /// </summary>
    private class PatternField
    {
        /// <summary>
        /// '\0' marks a literal field, in which only Literal is used. For a letter field only
        /// Letter and Count are used.
        /// </summary>
        public char Letter;
        public int Count;
        public String Literal;

        /// <summary>
        /// Parse uses this to decide whether the previous field abuts a number. M and L are numeric
        /// only below a count of three, where they are written as numbers rather than names.
        /// </summary>
        public bool IsNumeric
        {
            get
            {
                switch ( Letter ) {
                    case 'y': case 'Y': case 'd': case 'D': case 'u': case 'H': case 'k':
                    case 'K': case 'h': case 'm': case 's': case 'S':
                        return true;
                    case 'M': case 'L':
                        return Count < 3;
                    default:
                        return false;
                }
            }
        }
    }

    /// <summary>
    /// Any other ASCII letter in a pattern is rejected. Characters that are not ASCII letters
    /// become literal text.
    /// </summary>
    private const String SupportedLetters = "GyYMLdDEuaHkKhmsSzZX";

    private static List<PatternField> Compile( String pattern )
    {
        List<PatternField> fields = new List<PatternField>();
        StringBuilder literal = new StringBuilder();
        int i = 0;
        while ( i < pattern.Length ) {
            char c = pattern[i];
            if ( c == '\'' ) {
                // Outside quotes, '' stands for a single quote character.
                if ( i + 1 < pattern.Length && pattern[i + 1] == '\'' ) {
                    literal.Append( '\'' );
                    i += 2;
                    continue;
                }
                // Quoted text runs to the next lone quote; '' inside it is a quote.
                i++;
                while ( true ) {
                    if ( i >= pattern.Length ) {
                        throw new SpcfFormatException( "Unterminated quote in date pattern: " + pattern );
                    }
                    if ( pattern[i] == '\'' ) {
                        if ( i + 1 < pattern.Length && pattern[i + 1] == '\'' ) {
                            literal.Append( '\'' );
                            i += 2;
                            continue;
                        }
                        i++;
                        break;
                    }
                    literal.Append( pattern[i] );
                    i++;
                }
                continue;
            }
            // Only ASCII letters are treated as pattern letters; digits, punctuation and other
            // characters are copied as literals.
            if ( ( c >= 'a' && c <= 'z' ) || ( c >= 'A' && c <= 'Z' ) ) {
                if ( SupportedLetters.IndexOf( c ) < 0 ) {
                    throw new SpcfFormatException( "Illegal pattern character '" + c + "' in date pattern: " + pattern );
                }
                int count = 1;
                while ( i + count < pattern.Length && pattern[i + count] == c ) count++;
                // The pending literal is flushed before each field so the order is kept.
                // Neighbouring plain and quoted literal text merge into one literal field.
                AddLiteral( fields, literal );
                PatternField field = new PatternField();
                field.Letter = c;
                field.Count = count;
                fields.Add( field );
                i += count;
                continue;
            }
            literal.Append( c );
            i++;
        }
        AddLiteral( fields, literal );
        return fields;
    }

    private static void AddLiteral( List<PatternField> fields, StringBuilder literal )
    {
        // No empty literal field is ever added. The buffer is reset so it can collect the next
        // run.
        if ( literal.Length > 0 ) {
            PatternField field = new PatternField();
            field.Literal = literal.ToString();
            fields.Add( field );
            literal.Length = 0;
        }
    }

    private void CheckPatternSet()
    {
        // mFields stays null until a pattern has compiled successfully.
        if ( mFields == null ) {
            throw new SpcfFormatException( "SetPattern() has not been called to set a pattern before." );
        }
    }

#endregion

#region Formatting helpers

    private static void AppendNumber( StringBuilder text, int value, int minDigits )
    {
        // The "D" format pads with leading zeros to at least minDigits, so 7 with 3 gives "007".
        // Longer numbers are never cut.
        text.Append( value.ToString( "D" + minDigits, CultureInfo.InvariantCulture ) );
    }

    private String AmText
    {
        // Some cultures have an empty designator, so "AM" and "PM" are used instead. This way 'a'
        // always writes text, and Parse can read it back as index 0 or 1.
        get { return String.IsNullOrEmpty( mLocale.DateTimeFormat.AMDesignator ) ? "AM" : mLocale.DateTimeFormat.AMDesignator; }
    }

    private String PmText
    {
        get { return String.IsNullOrEmpty( mLocale.DateTimeFormat.PMDesignator ) ? "PM" : mLocale.DateTimeFormat.PMDesignator; }
    }

    private static DateTime GetDateTime( SpcfCalendar calendar )
    {
        // Uses the calendar's own DateTime when available; otherwise builds a UTC DateTime from
        // its fields.
        SpcfCalendarImpl impl = calendar as SpcfCalendarImpl;
        if ( impl != null ) {
            return impl.ToSpecific();
        }
        return new DateTime( calendar.Year, calendar.Month, calendar.Day, calendar.Hour, calendar.Minute, calendar.Second, calendar.Millisecond, DateTimeKind.Utc );
    }

    /// <summary>
    /// Minutes east of UTC: 0 for a UTC calendar, the local zone's offset at that time otherwise.
    /// </summary>
    private static int GetOffsetMinutes( SpcfCalendar calendar )
    {
        if ( calendar.IsUTC() ) {
            return 0;
        }
        // For a non-UTC calendar the local zone's offset at that moment is used, for example -300
        // for five hours west of UTC.
        return (int)TimeZoneInfo.Local.GetUtcOffset( GetDateTime( calendar ) ).TotalMinutes;
    }

    private static void AppendZoneName( StringBuilder text, SpcfCalendar calendar )
    {
        if ( calendar.IsUTC() ) {
            text.Append( "UTC" );
            return;
        }
        DateTime local = GetDateTime( calendar );
        // The local zone's daylight name is written when that moment falls in daylight time, and
        // its standard name otherwise.
        text.Append( TimeZoneInfo.Local.IsDaylightSavingTime( local ) ? TimeZoneInfo.Local.DaylightName : TimeZoneInfo.Local.StandardName );
    }

    private static void AppendOffset( StringBuilder text, int offsetMinutes, bool colon, bool withMinutes )
    {
        // A zero offset gets '+'. An offset of 330 gives "+05", "+0530" or "+05:30" depending on
        // the flags.
        text.Append( offsetMinutes < 0 ? '-' : '+' );
        int abs = Math.Abs( offsetMinutes );
        AppendNumber( text, abs / 60, 2 );
        if ( withMinutes ) {
            if ( colon ) text.Append( ':' );
            AppendNumber( text, abs % 60, 2 );
        }
    }

#endregion

#region Parsing helpers

    private static SpcfFormatException Unparseable( String date )
    {
        return new SpcfFormatException( "Unparseable date: \"" + date + "\"" );
    }

    private static int CheckRange( String date, int value, int min, int max )
    {
        // Returns the value so the check can wrap a ReadNumber call.
        if ( value < min || value > max ) {
            throw Unparseable( date );
        }
        return value;
    }

    /// <summary>
    /// Reads 1 to maxDigits digits.
    /// </summary>
    private static int ReadNumber( String date, ref int pos, int maxDigits )
    {
        int start = pos;
        int value = 0;
        // Stops at a non-digit, at the end of the text or after maxDigits digits. At least one
        // digit is required.
        while ( pos < date.Length && pos - start < maxDigits && date[pos] >= '0' && date[pos] <= '9' ) {
            value = value * 10 + ( date[pos] - '0' );
            pos++;
        }
        if ( pos == start ) {
            throw Unparseable( date );
        }
        return value;
    }

    /// <summary>
    /// Matches the longest of the names at pos, ignoring case; returns its index or -1.
    /// </summary>
    private int TryReadName( String date, ref int pos, String[] candidates )
    {
        int best = -1;
        for ( int i = 0; i < candidates.Length; i++ ) {
            String name = candidates[i];
            // Skips empty names and any name not longer than the current best, so the longest
            // match wins.
            if ( String.IsNullOrEmpty( name ) || ( best >= 0 && name.Length <= candidates[best].Length ) ) continue;
            // The comparison ignores case under mLocale's rules, and the length test makes sure
            // the whole name fits inside the text.
            if ( String.Compare( date, pos, name, 0, name.Length, true, mLocale ) == 0 && pos + name.Length <= date.Length ) {
                best = i;
            }
        }
        if ( best >= 0 ) {
            pos += candidates[best].Length;
        }
        return best;
    }

    private int ReadName( String date, ref int pos, String[] candidates )
    {
        int index = TryReadName( date, ref pos, candidates );
        if ( index < 0 ) {
            throw Unparseable( date );
        }
        return index;
    }

    /// <summary>
    /// Reads "Z", "UTC" or "GMT" with an optional offset, or an offset alone: +hh, +hhmm or
    /// +hh:mm. Returns minutes east of UTC.
    /// </summary>
    private static int ReadZone( String date, ref int pos )
    {
        // A capital 'Z' alone means UTC.
        if ( pos < date.Length && date[pos] == 'Z' ) {
            pos++;
            return 0;
        }
        bool named = false;
        foreach ( String name in new String[] { "UTC", "GMT" } ) {
            // "UTC" or "GMT" may be followed by an offset: "GMT" gives 0 and "GMT+1" gives 60.
            if ( String.CompareOrdinal( date, pos, name, 0, name.Length ) == 0 ) {
                pos += name.Length;
                named = true;
                break;
            }
        }
        if ( pos >= date.Length || ( date[pos] != '+' && date[pos] != '-' ) ) {
            if ( named ) return 0;
            throw Unparseable( date );
        }
        int sign = date[pos] == '-' ? -1 : 1;
        pos++;
        // Hours take up to two digits, then an optional colon, then up to two minute digits. So
        // "+5" gives 300, "+0530" gives 330 and "-08:00" gives -480.
        int hours = ReadNumber( date, ref pos, 2 );
        int minutes = 0;
        if ( pos < date.Length && date[pos] == ':' ) pos++;
        if ( pos < date.Length && date[pos] >= '0' && date[pos] <= '9' ) minutes = ReadNumber( date, ref pos, 2 );
        CheckRange( date, hours, 0, 23 );
        CheckRange( date, minutes, 0, 59 );
        return sign * ( hours * 60 + minutes );
    }

    /// <summary>
    /// A two-digit year falls within 80 years before and 20 years after the current year.
    /// </summary>
    private static int ExpandTwoDigitYear( int twoDigits )
    {
        int thisYear = DateTime.Now.Year;
        // If the current year were 2024, the window base is 1944 / 100 * 100 = 1900. Then "50"
        // gives 1950, while "24" gives 1924 and "43" gives 1943, both below 1944, so they move up
        // to 2024 and 2043.
        int year = ( thisYear - 80 ) / 100 * 100 + twoDigits;
        if ( year < thisYear - 80 ) year += 100;
        return year;
    }

#endregion

#region Fields

    /// <summary>
    /// Culture for names and designators, set only by the constructors.
    /// </summary>
    private CultureInfo mLocale;
    /// <summary>
    /// The text last accepted by SetPattern, which SetPattern returns on the next call.
    /// </summary>
    private String mPattern;
    /// <summary>
    /// The compiled form of mPattern; null until SetPattern succeeds.
    /// </summary>
    private List<PatternField> mFields;

#endregion
}

#endregion
}
