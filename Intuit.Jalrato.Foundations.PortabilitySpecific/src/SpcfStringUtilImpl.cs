/*
 * Maps string utilities onto .NET: case-insensitive comparison, encoding to bytes, copying a
 * character range, regex replace and split, and culture-aware case conversion. Every method
 * rejects null string arguments through SpcfParamValidator before doing any work. The three regex
 * methods share one path: ValidateAndTransformRegex either escapes the pattern so it matches
 * literally, or validates it and passes it through SpcfPOSIXCharClassDecorator. The result is
 * compiled with ExplicitCapture, and any ArgumentException from the regex engine is rethrown as
 * SpcfIllegalArgumentException.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions;
using System;
using System.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
    ///<summary>
    /// Jalrato.C# platform string manipulation utilities.
    ///</summary> 
    public class SpcfStringUtilImpl : SpcfStringUtil
    {
        protected override int DoCompareStringsIgnoreCase(String strA, String strB)
        {
            SpcfParamValidator.CheckIsNotNull(strA, "strA");
            SpcfParamValidator.CheckIsNotNull(strB, "strB");

            // The ignoreCase overload compares using the current culture and returns a negative,
            // zero or positive value.
            return System.String.Compare(strA, strB, true);
        }

        protected override byte[] DoGetBytes(String s, SpcfEncoding encoding)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");

            Encoding nativeEncoding = null;

            // A null encoding is allowed and selects Encoding.Default, the platform default,
            // instead of throwing.
            if (encoding != null)
            {
                nativeEncoding = SpcfEncodingUtility.GetEncoding(encoding.Encoding);
            }
            else
            {
                nativeEncoding = System.Text.Encoding.Default;
            }

            return nativeEncoding.GetBytes(s);
        }

        protected override void DoGetChars(String s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");
            SpcfParamValidator.CheckIsNotNull(dst, "dst");

            try
            {
                // The count is derived as srcEnd minus srcBegin, so srcBegin 2 and srcEnd 5 copies
                // three characters into dst starting at dstBegin. If srcEnd is less than srcBegin,
                // the count is negative, and CopyTo's ArgumentOutOfRangeException is mapped below.
                s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // the ArgumentOutOfRangeException can be thrown if dst[]'s length 
                // is not sufficient to accomodate the copy of src. (Refer to MSDN)
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        protected override String DoGetReplaceAll(String s, String regex, String replacement, bool escapeMetaCharacters)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");
            SpcfParamValidator.CheckIsNotNull(regex, "regex");
            SpcfParamValidator.CheckIsNotNull(replacement, "replacement");

            regex = ValidateAndTransformRegex(regex, escapeMetaCharacters);

            try
            {
                // With ExplicitCapture, unnamed parentheses do not create numbered groups; only
                // named groups capture.
                System.Text.RegularExpressions.Regex nativeRegex = new System.Text.RegularExpressions.Regex(regex, System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
                return nativeRegex.Replace(s, replacement);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        protected override String DoGetReplaceFirst(String s, String regex, String replacement, bool escapeMetaCharacters)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");
            SpcfParamValidator.CheckIsNotNull(regex, "regex");
            SpcfParamValidator.CheckIsNotNull(replacement, "replacement");

            regex = ValidateAndTransformRegex(regex, escapeMetaCharacters);

            try
            {
                System.Text.RegularExpressions.Regex nativeRegex = new System.Text.RegularExpressions.Regex(regex, System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
                // The count argument of 1 limits replacement to the first match; the rest of the
                // string is left unchanged.
                return nativeRegex.Replace(s, replacement, 1);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        protected override String[] DoSplit(String s, String regex, int limit, bool escapeMetaCharacters)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");
            SpcfParamValidator.CheckIsNotNull(regex, "regex");

            // Only negative limits are rejected. Zero reaches Regex.Split, where it means no
            // limit.
            if (limit < 0)
            {
                throw new SpcfIndexOutOfBoundsException();
            }

            regex = ValidateAndTransformRegex(regex, escapeMetaCharacters);

            try
            {
                System.Text.RegularExpressions.Regex nativeRegex = new System.Text.RegularExpressions.Regex(regex, System.Text.RegularExpressions.RegexOptions.ExplicitCapture);
                // Regex.Split returns at most limit pieces, and the last piece keeps the unsplit
                // remainder. For example, "a,b,c" split on "," with limit 2 gives "a" and "b,c".
                return nativeRegex.Split(s, limit);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        protected override String DoToLowerCase(String s, SpcfLocaleInfo locale)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");

            // With no locale, ToLower uses the current culture; otherwise the locale is converted
            // to a CultureInfo first.
            if (locale == null)
            {
                return s.ToLower();
            }
            else
            {
                System.Globalization.CultureInfo cultureInfo = SpcfLocaleInfoUtility.GetCultureInfo(locale);
                return s.ToLower(cultureInfo);
            }
        }

        protected override String DoToUpperCase(String s, SpcfLocaleInfo locale)
        {
            SpcfParamValidator.CheckIsNotNull(s, "s");

            // This mirrors DoToLowerCase: a null locale means the current culture.
            if (locale == null)
            {
                return s.ToUpper();
            }
            else
            {
                System.Globalization.CultureInfo cultureInfo = SpcfLocaleInfoUtility.GetCultureInfo(locale);
                return s.ToUpper(cultureInfo);
            }
        }

        private String ValidateAndTransformRegex(String regex, bool escapeMetaCharacters)
        {
            if (escapeMetaCharacters)
            {
                // Escaping makes metacharacters literal, so "a.b" matches only a dot between a and
                // b. Validation and decoration are skipped on this branch.
                regex = System.Text.RegularExpressions.Regex.Escape(regex);
            }
            else
            {
                try
                {
                    // Validation runs before decoration, so a syntax error surfaces as
                    // SpcfPatternSyntaxException and is rethrown as SpcfIllegalArgumentException.
                    // The decorator then produces the pattern that is actually compiled.
                    SpcfRegexValidator.Validate(regex);
                    SpcfPOSIXCharClassDecorator decorator = new SpcfPOSIXCharClassDecorator();
                    decorator.RegexPattern = regex;
                    regex = decorator.Decorate();
                }
                catch (SpcfPatternSyntaxException e)
                {
                    throw new SpcfIllegalArgumentException(e);
                }
            }
            return regex;
        }
    }

}
