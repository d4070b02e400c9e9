/*
 * Wraps a System.Text.StringBuilder and maps the portable builder operations onto it, returning
 * this from every mutator so calls can be chained. Most typed Append and Insert overloads first
 * turn their value into text (invariant culture for numbers, "true"/"false" for booleans, "null"
 * for null) and then go through the String overload. Whole-text operations such as case changes
 * and regex replacement build a new string and swap it in through SetText. Indexes are checked
 * before the wrapped builder is touched, and an ArgumentOutOfRangeException it raises is rethrown
 * as SpcfIndexOutOfBoundsException.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    /// <summary>
    /// String builder over System.Text.StringBuilder. It follows the Java text rules: null strings
    /// and objects append as "null", booleans as "true"/"false", numbers in the invariant culture,
    /// and every end index is exclusive. Bytes uses the encoding given at construction, UTF-8 when
    /// none was given.
    /// </summary>
    public class SpcfStringBuilderImpl : SpcfStringBuilder
    {
        /// <summary>
        /// Used in place of a null string, object or builder, both by the constructors and by
        /// Append and Insert.
        /// </summary>
        private const string NullText = "null";

        /// <summary>
        /// Holds all the text. ToSpecific hands out this same instance, so edits made through it
        /// are seen here too.
        /// </summary>
        protected StringBuilder mThirdPartyBuilder;
        /// <summary>
        /// Used by Bytes and by the byte-array constructor. In this class only that constructor
        /// changes it, and a null encoding passed there keeps UTF-8.
        /// </summary>
        protected SpcfEncoding mEncoding = SpcfEncoding.Utf8;

        #region Constructors

        public SpcfStringBuilderImpl()
        {
            mThirdPartyBuilder = new StringBuilder();
        }

        public SpcfStringBuilderImpl(String str)
        {
            // A null string starts the builder with the text "null", not with empty text.
            mThirdPartyBuilder = new StringBuilder(str == null ? NullText : str);
        }

        public SpcfStringBuilderImpl(SpcfStringBuilder sb)
        {
            mThirdPartyBuilder = new StringBuilder(sb == null ? NullText : sb.ToString());
        }

        public SpcfStringBuilderImpl(char[] buffer)
        {
            // Unlike a null string, a null char array is rejected rather than turned into "null".
            SpcfParamValidator.CheckIsNotNull(buffer, "buffer");
            mThirdPartyBuilder = new StringBuilder(new String(buffer));
        }

        public SpcfStringBuilderImpl(int capacity)
        {
            // A negative capacity is rejected here, before StringBuilder could throw its own
            // ArgumentOutOfRangeException.
            SpcfParamValidator.CheckIsNonNegative(capacity, "capacity");
            mThirdPartyBuilder = new StringBuilder(capacity);
        }

        public SpcfStringBuilderImpl(byte[] buffer, int offset, int length, SpcfEncoding encoding)
        {
            SpcfParamValidator.CheckIsNotNull(buffer, "buffer");
            // The encoding must be stored before decoding, because GetEncoding reads mEncoding.
            if (encoding != null)
            {
                mEncoding = encoding;
            }
            // An offset or length outside the buffer raises ArgumentOutOfRangeException, which is
            // mapped to SpcfIndexOutOfBoundsException. Any other ArgumentException becomes
            // SpcfIllegalArgumentException. The narrower catch has to come first because
            // ArgumentOutOfRangeException derives from ArgumentException.
            try
            {
                mThirdPartyBuilder = new StringBuilder(GetEncoding().GetString(buffer, offset, length));
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        #endregion Constructors

        /// <summary>
        /// Returns the live builder, so callers can change this object's text through it.
        /// </summary>
        public StringBuilder ToSpecific()
        {
            return mThirdPartyBuilder;
        }

        public override String ToString()
        {
            return mThirdPartyBuilder.ToString();
        }

        #region Comparison

        /// <summary>
        /// Ordinal comparison of the text with another builder or a string; null sorts first.
        /// </summary>
        public override int CompareTo(Object o)
        {
            if (o == null)
            {
                return 1;
            }
            // Only builders and strings can be compared. Both are reduced to their text, so a
            // builder and a string holding the same text compare as 0.
            if (!(o is SpcfStringBuilder) && !(o is String))
            {
                throw new SpcfClassCastException("Cannot compare a string builder with " + o.GetType().FullName);
            }
            return CompareToString(o.ToString());
        }

        public override int CompareToString(String s)
        {
            // Compares UTF-16 code units with no culture rules, so "B" sorts before "a" (0x42 <
            // 0x61).
            return String.CompareOrdinal(ToString(), s);
        }

        #endregion Comparison

        #region Characters and case

        public override char CharAt(int index)
        {
            // Valid indexes run from 0 to Length - 1, so on an empty builder every index throws.
            CheckIndex(index, mThirdPartyBuilder.Length - 1);
            return mThirdPartyBuilder[index];
        }

        public override SpcfStringBuilder SetCharAt(int index, char ch)
        {
            CheckIndex(index, mThirdPartyBuilder.Length - 1);
            mThirdPartyBuilder[index] = ch;
            return this;
        }

        public override SpcfStringBuilder SetToUpperCase()
        {
            // The text is cased as a whole string and then replaces the builder's content. The
            // overloads that take a locale convert it through SpcfLocaleInfoUtility.
            return SetText(ToString().ToUpper(CultureInfo.CurrentCulture));
        }

        public override SpcfStringBuilder SetToUpperCase(SpcfLocaleInfo locale)
        {
            return SetText(ToString().ToUpper(SpcfLocaleInfoUtility.GetCultureInfo(locale)));
        }

        public override SpcfStringBuilder SetToLowerCase()
        {
            return SetText(ToString().ToLower(CultureInfo.CurrentCulture));
        }

        public override SpcfStringBuilder SetToLowerCase(SpcfLocaleInfo locale)
        {
            return SetText(ToString().ToLower(SpcfLocaleInfoUtility.GetCultureInfo(locale)));
        }

        #endregion Characters and case

        #region Regular expression replacement

        public override SpcfStringBuilder ReplaceAll(String regex, String replacement)
        {
            // By default the pattern is treated as a regular expression, not as literal text.
            return ReplaceAll(regex, replacement, false);
        }

        /// <summary>
        /// With escapeMetaCharacters the pattern is matched as literal text.
        /// </summary>
        public override SpcfStringBuilder ReplaceAll(String regex, String replacement, Boolean escapeMetaCharacters)
        {
            SpcfParamValidator.CheckIsNotNull(replacement, "replacement");
            // Replaces every match. The replacement string goes to Regex.Replace, so .NET
            // substitutions such as $1 and $$ are expanded in it.
            return SetText(GetRegex(regex, escapeMetaCharacters).Replace(ToString(), replacement));
        }

        public override SpcfStringBuilder ReplaceFirst(String regex, String replacement)
        {
            return ReplaceFirst(regex, replacement, false);
        }

        public override SpcfStringBuilder ReplaceFirst(String regex, String replacement, Boolean escapeMetaCharacters)
        {
            SpcfParamValidator.CheckIsNotNull(replacement, "replacement");
            // A count of 1 replaces only the leftmost match.
            return SetText(GetRegex(regex, escapeMetaCharacters).Replace(ToString(), replacement, 1));
        }

        private static Regex GetRegex(String regex, bool escapeMetaCharacters)
        {
            // Escaping is done before the pattern is compiled. For example, "a.b" then matches
            // only the literal text "a.b" and not "axb".
            SpcfParamValidator.CheckIsNotNull(regex, "regex");
            if (escapeMetaCharacters)
            {
                regex = Regex.Escape(regex);
            }
            return ((SpcfPatternImpl)SpcfPattern.CreateInstance(regex)).ToSpecific();
        }

        #endregion Regular expression replacement

        #region Append

        public override SpcfStringBuilder Append(bool b) { return Append(FormatBool(b)); }
        /// <summary>
        /// A char is added directly, with no conversion to text first.
        /// </summary>
        public override SpcfStringBuilder Append(char c) { mThirdPartyBuilder.Append(c); return this; }
        public override SpcfStringBuilder Append(int i) { return Append(i.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Append(long l) { return Append(l.ToString(CultureInfo.InvariantCulture)); }
        /// <summary>
        /// The invariant culture always writes '.' as the decimal point. For example, 1.5f gives
        /// "1.5" and 1.0 gives "1".
        /// </summary>
        public override SpcfStringBuilder Append(float f) { return Append(f.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Append(double d) { return Append(d.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Append(Object o) { return Append(o == null ? NullText : o.ToString()); }
        public override SpcfStringBuilder Append(SpcfStringBuilder sb) { return Append(sb == null ? NullText : sb.ToString()); }

        public override SpcfStringBuilder Append(String f)
        {
            // A null string appends the four characters "null".
            mThirdPartyBuilder.Append(f == null ? NullText : f);
            return this;
        }

        public override SpcfStringBuilder Append(char[] str)
        {
            // A null array throws rather than appending "null".
            SpcfParamValidator.CheckIsNotNull(str, "str");
            mThirdPartyBuilder.Append(str);
            return this;
        }

        public override SpcfStringBuilder Append(char[] str, int offset, int len)
        {
            SpcfParamValidator.CheckIsNotNull(str, "str");
            // A bad offset or length raises ArgumentOutOfRangeException from StringBuilder, which
            // is rethrown as the portable exception.
            try
            {
                mThirdPartyBuilder.Append(str, offset, len);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
            return this;
        }

        #endregion Append

        #region Insert

        public override SpcfStringBuilder Insert(int offset, bool b) { return Insert(offset, FormatBool(b)); }
        public override SpcfStringBuilder Insert(int offset, char c) { return Insert(offset, c.ToString()); }
        public override SpcfStringBuilder Insert(int offset, int i) { return Insert(offset, i.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Insert(int offset, long l) { return Insert(offset, l.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Insert(int offset, float f) { return Insert(offset, f.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Insert(int offset, double d) { return Insert(offset, d.ToString(CultureInfo.InvariantCulture)); }
        public override SpcfStringBuilder Insert(int offset, Object o) { return Insert(offset, o == null ? NullText : o.ToString()); }
        public override SpcfStringBuilder Insert(int offset, SpcfStringBuilder sb) { return Insert(offset, sb == null ? NullText : sb.ToString()); }

        public override SpcfStringBuilder Insert(int offset, String f)
        {
            // The maximum is Length, not Length - 1, because inserting at the end is allowed. On
            // "ab", offset 2 appends and offset 3 throws.
            CheckIndex(offset, mThirdPartyBuilder.Length);
            mThirdPartyBuilder.Insert(offset, f == null ? NullText : f);
            return this;
        }

        public override SpcfStringBuilder Insert(int offset, char[] str)
        {
            SpcfParamValidator.CheckIsNotNull(str, "str");
            // The array is converted to a string first, so the insertion point is checked by the
            // String overload.
            return Insert(offset, new String(str));
        }

        public override SpcfStringBuilder Insert(int index, char[] str, int offset, int len)
        {
            SpcfParamValidator.CheckIsNotNull(str, "str");
            // Only the insertion point is checked here. StringBuilder checks offset and len
            // against the array, and its exception is mapped below.
            CheckIndex(index, mThirdPartyBuilder.Length);
            try
            {
                mThirdPartyBuilder.Insert(index, str, offset, len);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
            return this;
        }

        #endregion Insert

        #region Delete and replace

        public override SpcfStringBuilder DeleteCharAt(int index)
        {
            // The index must name an existing character, so the upper bound is Length - 1.
            CheckIndex(index, mThirdPartyBuilder.Length - 1);
            mThirdPartyBuilder.Remove(index, 1);
            return this;
        }

        /// <summary>
        /// Removes start up to but not including end; an end past the text is cut to its length.
        /// </summary>
        public override SpcfStringBuilder Delete(int start, int end)
        {
            // On "hello", Delete(1, 99) cuts end to 5 and removes "ello", leaving "h". Delete(2,
            // 2) removes nothing.
            end = CheckRange(start, end);
            mThirdPartyBuilder.Remove(start, end - start);
            return this;
        }

        public override SpcfStringBuilder Replace(int start, int end, String str)
        {
            SpcfParamValidator.CheckIsNotNull(str, "str");
            // The range is removed and the new text inserted at start. On "hello", Replace(1, 3,
            // "XY") removes "el" and gives "hXYlo". When start equals end this is a plain insert.
            end = CheckRange(start, end);
            mThirdPartyBuilder.Remove(start, end - start);
            mThirdPartyBuilder.Insert(start, str);
            return this;
        }

        public override SpcfStringBuilder ReplaceAllStrings(String oldValue, String newValue)
        {
            // Empty oldValue is rejected here; StringBuilder.Replace would otherwise throw
            // ArgumentException for it.
            SpcfParamValidator.CheckIsNotNullOrEmptyString(oldValue, "oldValue");
            mThirdPartyBuilder.Replace(oldValue, newValue);
            return this;
        }

        public override SpcfStringBuilder ReplaceFirstString(String oldValue, String newValue)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(oldValue, "oldValue");
            // The search runs on a snapshot string, but its indexes line up with the builder
            // because the text is the same. Only the first ordinal occurrence is replaced.
            int index = ToString().IndexOf(oldValue, StringComparison.Ordinal);
            if (index >= 0)
            {
                mThirdPartyBuilder.Remove(index, oldValue.Length);
                mThirdPartyBuilder.Insert(index, newValue);
            }
            return this;
        }

        #endregion Delete and replace

        #region Size and bytes

        /// <summary>
        /// Setting a greater length pads with '\0'.
        /// </summary>
        public override int Length
        {
            get { return mThirdPartyBuilder.Length; }
            set
            {
                // A negative length is reported as SpcfIndexOutOfBoundsException. A smaller length
                // cuts the text short.
                if (value < 0)
                {
                    throw new SpcfIndexOutOfBoundsException("Length cannot be negative: " + value);
                }
                mThirdPartyBuilder.Length = value;
            }
        }

        public override void EnsureCapacity(int minimumCapacity)
        {
            // Zero and negative values are ignored instead of being passed on to StringBuilder.
            if (minimumCapacity > 0)
            {
                mThirdPartyBuilder.EnsureCapacity(minimumCapacity);
            }
        }

        public override byte[] Bytes
        {
            // Each read encodes the whole current text again into a new array.
            get { return GetEncoding().GetBytes(ToString()); }
        }

        public override int Capacity
        {
            get { return mThirdPartyBuilder.Capacity; }
        }

        #endregion Size and bytes

        #region Helpers

        private SpcfStringBuilder SetText(String text)
        {
            // Setting Length to 0 clears the text but keeps the allocated capacity, and the new
            // text is then appended.
            mThirdPartyBuilder.Length = 0;
            mThirdPartyBuilder.Append(text);
            return this;
        }

        private Encoding GetEncoding()
        {
            // The .NET encoding is looked up from mEncoding.Encoding. An encoding that is not
            // found throws SpcfUnsupportedEncodingException, both from Bytes and from the
            // byte-array constructor.
            Encoding encoding = SpcfEncodingUtility.GetEncoding(mEncoding.Encoding);
            if (encoding == null)
            {
                throw new SpcfUnsupportedEncodingException(mEncoding.Encoding);
            }
            return encoding;
        }

        private static String FormatBool(bool b)
        {
            // Lower-case words are used, whereas bool.ToString() would give "True" and "False".
            return b ? "true" : "false";
        }

        /// <summary>
        /// Index must lie in 0..max.
        /// </summary>
        private static void CheckIndex(int index, int max)
        {
            // Callers pass Length - 1 as max when reading or replacing an existing character, and
            // Length when choosing an insertion point.
            if (index < 0 || index > max)
            {
                throw new SpcfIndexOutOfBoundsException("Index " + index + " is out of range.");
            }
        }

        /// <summary>
        /// Checks 0 &lt;= start &lt;= end and start &lt;= length; returns end cut to the length.
        /// </summary>
        private int CheckRange(int start, int end)
        {
            // End is cut to the length before the checks. With length 5: (2, 9) gives end 5, (6,
            // 9) throws because start > length, and (3, 2) throws because start > end.
            int length = mThirdPartyBuilder.Length;
            if (end > length)
            {
                end = length;
            }
            if (start < 0 || start > length || start > end)
            {
                throw new SpcfIndexOutOfBoundsException("Range " + start + " to " + end + " is out of range.");
            }
            return end;
        }

        #endregion Helpers
    }
}
