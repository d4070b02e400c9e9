/*
 * Builds a .NET Regex for a SpcfPattern. It translates the Spcf option bits into RegexOptions,
 * rewrites the pattern through SpcfPOSIXCharClassDecorator, and compiles the result. Matcher hands
 * this pattern and the input text to SpcfMatcherImpl.
 */
using System;
using System.Text.RegularExpressions;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions
{
    public class SpcfPatternImpl : SpcfPattern
    {
        private Regex mPlatformSpecific;

        public SpcfPatternImpl(String regex)
            : this(regex, None)
        {

        }

        /// <summary>
        /// Each Spcf flag is tested by masking, so combined flags map to combined options; for
        /// example, CaseInsensitive | MultiLine gives IgnoreCase | Multiline. The base class
        /// receives the caller's original pattern and options.
        /// </summary>
        public SpcfPatternImpl(String regex, int options)
            : base(regex, options)
        {
            RegexOptions realOptions = RegexOptions.None;
            if ((options & CaseInsensitive) == CaseInsensitive)
            {
                realOptions |= RegexOptions.IgnoreCase;
            }
            if ((options & SingleLine) == SingleLine)
            {
                realOptions |= RegexOptions.Singleline;
            }
            if ((options & MultiLine) == MultiLine)
            {
                realOptions |= RegexOptions.Multiline;
            }
            if ((options & Comments) == Comments)
            {
                realOptions |= RegexOptions.IgnorePatternWhitespace;
            }
            try
            {
                //The POSIX bracket expression should be decorated.
                SpcfPOSIXCharClassDecorator decorator = new SpcfPOSIXCharClassDecorator();
                decorator.RegexPattern = regex;
                // The rewritten pattern is the one compiled, so the Regex property returns that
                // text rather than the constructor argument.
                regex = decorator.Decorate();
                mPlatformSpecific = new Regex(regex, realOptions);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfPatternSyntaxException(e);
            }
        }

        public override String Regex
        {
            get { return mPlatformSpecific.ToString(); }
        }

        public Regex ToSpecific()
        {
            return mPlatformSpecific;
        }


        public override SpcfMatcher Matcher(String input)
        {
            SpcfParamValidator.CheckIsNotNull(input, "input");
            return new SpcfMatcherImpl(this, input);
        }
    }
}
