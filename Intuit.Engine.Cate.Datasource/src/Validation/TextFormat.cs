/*
 * Validates free text against a mask of one-letter codes, each allowing one class of characters: L
 * letters, 0 digits, s spaces, n line breaks, t tabs and p punctuation. CheckValidity, run by the
 * constructor, joins the chosen classes into one bracket expression that the whole value must
 * match, and IsValid applies that expression. Format leaves values unchanged.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

namespace Intuit.Engine.Cate.Datasource.Validation
{
	public sealed class TextFormat : CateAbstractFormat
	{
		#region Constants

		private const char ALLOW_ALPHA = 'L';

		private const char ALLOW_NUMERIC = '0';

		private const char ALLOW_NEW_LINES = 'n';

		private const char ALLOW_SPACES = 's';

		private const char ALLOW_TABS = 't';

		private const char ALLOW_PUNCTUATION = 'p';

        #endregion
        #region Static Methods

        public static CateAbstractFormat CreateInstance(String mask)
		{
			return new TextFormat(mask);
		}

        #endregion
        #region Instance Methods

        #region from CateAbstractFormat

        /// <summary>
        /// Text has no layout to apply, so the value is returned unchanged, null included.
        /// </summary>
        public override String Format(String inValue)
        {
            // Format the Value according to mask and returns it
            return inValue;
        }

        /// <summary>
        /// A one-character mask is used directly, while a longer one must be single codes separated
        /// by commas. Example: "L,0" yields ^[A-Za-z\d]+$, which any non-empty mix of letters A-Z,
        /// a-z and digits matches; "Ls" without a comma is one element of length two and throws.
        /// </summary>
        protected override void CheckValidity()
        {
            base.CheckValidity();
            SpcfStringBuilder regEx = SpcfStringBuilder.CreateInstance("^[");
            String mask = Mask;
            if (mask.Length == 1)
            {
                char character = mask[0];
                regEx.Append(GetMatchingRegEx(character));
            }
            else
            {
                String[] maskElements = SpcfStringUtil.Split(mask, ",");
                foreach (String include in maskElements)
                {
                    if (include.Length > 1)
                    {
                        throw new CateFormatException("Invalid text mask: " + mask);
                    }
                    char character = include.ToCharArray()[0];
                    regEx.Append(GetMatchingRegEx(character));
                }
            }

            regEx.Append("]+$");
            regularExpression = regEx.ToString();
        }

        /// <summary>
        /// An unknown code, including a comma used as a one-character mask, throws
        /// CateFormatException naming the whole mask.
        /// </summary>
        private String GetMatchingRegEx(char character)
        {
            if (mapCharToRegEx.ContainsKey(character))
            {
                return mapCharToRegEx.GetItem(character);
            }
            else
            {
                throw new CateFormatException("Invalid text mask: " + Mask);
            }
        }

        /// <summary>
        /// Null or empty is valid even though the expression needs at least one character. The
        /// pattern is compiled again on every call.
        /// </summary>
        public override bool IsValid(String inValue)
        {
            if (IsNullOrEmpty(inValue))
            {
                return true;
            }
            String regEx = RegularExpression;

            try
            {
                SpcfPattern pattern = SpcfPattern.CreateInstance(regEx);
                SpcfMatcher matcher = pattern.Matcher(inValue);
                return matcher.Find();
            }
            catch (SpcfPatternSyntaxException e)
            {
                throw new CateFormatException(e);
            }
        }

        public override CateDataType DataType
        {
            get
            {
                return CateDataType.TEXT;
            }
        }

        public override String RegularExpression
        {
            get
            {
                return regularExpression;
            }
        }

        #endregion
        #endregion

        #region data members

        private String regularExpression;

        /// <summary>
        /// Static table from code letter to character-class fragment, filled once by the static
        /// constructor.
        /// </summary>
        private static SpcfMap<char, String> mapCharToRegEx;

        #endregion

        static TextFormat()
        {
            mapCharToRegEx = SpcfHashMap<char, String>.CreateInstance();
            mapCharToRegEx.Add(ALLOW_ALPHA, "A-Za-z");
            mapCharToRegEx.Add(ALLOW_NUMERIC, "\\d");
            mapCharToRegEx.Add(ALLOW_SPACES, " ");
            // The newline code allows both carriage return and line feed.
            mapCharToRegEx.Add(ALLOW_NEW_LINES, "\\n\\r");
            mapCharToRegEx.Add(ALLOW_TABS, "\\t");
            mapCharToRegEx.Add(ALLOW_PUNCTUATION, "\\p{P}");
        }

        #region constructor

        protected TextFormat(String mask): base(mask)
        {
            // Runs CheckValidity so that regularExpression is built, or a bad mask throws, before
            // the instance is used.
            CheckValidity();
        }

        #endregion
    }
}
