using System;
using System.Text.RegularExpressions;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions
{
    /// <summary>
    /// Matcher over the pattern's Regex. Each Find continues after the previous match; the group
    /// members describe the last match found and throw SpcfIllegalStateException before a
    /// successful Find. A group that did not take part in the match gives null and -1.
    /// </summary>
    public class SpcfMatcherImpl : SpcfMatcher
    {
        private readonly Regex mRegex;
        private readonly String mInput;
        private Match mMatch;

        public SpcfMatcherImpl(SpcfPatternImpl pattern, String input)
            : base(pattern)
        {
            SpcfParamValidator.CheckIsNotNull(input, "input");
            mRegex = pattern.ToSpecific();
            mInput = input;
        }

        public Match ToSpecific()
        {
            return mMatch;
        }

        public override bool Find()
        {
            // After a failed Find the search starts again from the beginning, as a reset would.
            mMatch = (mMatch == null || !mMatch.Success) ? mRegex.Match(mInput) : mMatch.NextMatch();
            return mMatch.Success;
        }

        public override int GroupCount()
        {
            return mRegex.GetGroupNumbers().Length - 1;
        }

        public override String Group()
        {
            return Group(0);
        }

        public override String Group(int group)
        {
            Group g = GetGroup(group);
            return g.Success ? g.Value : null;
        }

        public override int Start()
        {
            return Start(0);
        }

        public override int Start(int group)
        {
            Group g = GetGroup(group);
            return g.Success ? g.Index : -1;
        }

        public override int End()
        {
            return End(0);
        }

        public override int End(int group)
        {
            Group g = GetGroup(group);
            return g.Success ? g.Index + g.Length : -1;
        }

        private Group GetGroup(int group)
        {
            if (mMatch == null || !mMatch.Success)
            {
                throw new SpcfIllegalStateException("No match available.");
            }
            if (group < 0 || group > GroupCount())
            {
                throw new SpcfIndexOutOfBoundsException("No group " + group);
            }
            return mMatch.Groups[mRegex.GetGroupNumbers()[group]];
        }
    }
}
