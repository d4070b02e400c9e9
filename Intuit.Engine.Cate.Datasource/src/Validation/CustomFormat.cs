/*
 * Turns a character mask into an ordered list of mask elements plus a map of positional actions,
 * builds anchored regular expressions from the elements, and uses them to validate, format and
 * translate values. The constructor reads the mask once: the action characters '<', '>', '|' and
 * backslash are recorded by mask index and change case or escape state, and every other character
 * becomes an element created with the current escape flag. Format walks the elements in order,
 * replays the recorded actions by mask index, copies literals from the mask and consumes one input
 * character per accepted non-literal element. Translate strips literals and hands the value to
 * another format.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

namespace Intuit.Engine.Cate.Datasource.Validation
{
    /// <summary>
    /// Instances come only from CreateInstance, since the class is sealed and its constructor
    /// protected.
    /// </summary>
    public sealed class CustomFormat : CateAbstractFormat
    {
        #region Constructor

        /// <summary>
        /// Relies on maskActions already being filled, which the static constructor guarantees
        /// before the first instance. Example: mask "&lt;ab" records actions {0: SHIFT_DOWN} and
        /// makes two elements from 'a' and 'b', so the expression is '^' plus their two RegEx parts
        /// plus '$'.
        /// </summary>
        protected CustomFormat(String mask)
            : base(mask)
        {
            this.mask = mask;

            // The escape flag only affects how later mask characters are turned into elements, and
            // it stays set until a '|' clears it.
            bool escape = false;
            SpcfStringBuilder regex = SpcfStringBuilder.CreateInstance("^");
            SpcfStringBuilder regexWithoutLiterals = SpcfStringBuilder.CreateInstance("^");
            for (int i = 0; i < this.mask.Length; i++)
            {
                char character = this.mask[i];

                // Action characters produce no element and no regex part; their mask index is kept
                // so that Format can replay them at the same position.
                if (maskActions.ContainsKey(character))
                {
                    MaskAction action = maskActions.GetItem(character);
                    actions.Add(i, action);
                    // Only the escape actions change construction state; the case-shift actions
                    // take effect later, in Format.
                    switch (action)
                    {
                        case MaskAction.ESCAPE:
                            escape = true;
                            break;
                        case MaskAction.DISABLE_ESCAPE:
                            escape = false;
                            break;
                    }
                    continue;
                }

                MaskElement element = MaskElement.GetInstance(character, escape);
                maskElements.Add(element);

                String regexPart = element.RegEx;
                regex.Append(element.RegEx);
                // Literals are left out of the second expression so that it matches a value typed
                // without the mask's fixed characters, which is what IsWithoutLiterals tests.
                if (!(element is LiteralMaskElement))
                {
                    regexWithoutLiterals.Append(regexPart);
                }
            }

            // With '^' at the start and '$' at the end, Find succeeds only when the whole value
            // matches, not just a substring.
            regex.Append('$');
            regexWithoutLiterals.Append('$');
            regularExpression = regex.ToString();

			// Both patterns are compiled once here and reused by IsValid and IsWithoutLiterals.
			regExPattern = SpcfPattern.CreateInstance(regularExpression);
			regExNoLiteralsPattern = SpcfPattern.CreateInstance(regexWithoutLiterals.ToString());
		}

        #endregion
        #region Static Methods

        public static CateAbstractFormat CreateInstance(String mask)
		{
			return new CustomFormat(mask);
		}

        #endregion
        #region Instance Methods

        #region from CateAbstractFormat

        /// <summary>
        /// Null or empty input is returned as is. Input characters beyond what the elements consume
        /// are dropped, and running out of input before a non-literal element throws
        /// CateFormatException.
        /// </summary>
        public override String Format(String inValue)
        {
            // Format the Value according to mask and returns it
            SpcfStringBuilder formattedValue = SpcfStringBuilder.CreateInstance();

            if (IsNullOrEmpty(inValue))
            {
                return inValue;
            }

            int index = 0;
            int maskIndex = 0;
            int numOfInChars = inValue.Length;
            bool shiftUp = false, shiftDown = false;

            // With mask "<ab", the first element finds action 0, sets shiftDown and leaves
            // maskIndex at 2 after skipping its own character; the second element finds no action
            // at 2 and moves maskIndex to 3.
            foreach (MaskElement element in maskElements)
            {
                // Actions are keyed by mask index, so apply those that stand before this element
                // in the mask, then step past the element's own mask character.
                while (actions.ContainsKey(maskIndex))
                {
                    MaskAction action = actions.GetItem(maskIndex);
                    switch (action)
                    {
                        case MaskAction.SHIFT_UP:
                            shiftUp = true;
                            shiftDown = false;
                            break;
                        case MaskAction.SHIFT_DOWN:
                            shiftUp = false;
                            shiftDown = true;
                            break;
                    }
                    maskIndex++;
                }
                maskIndex++;

                // Literals are copied from the mask and consume no input, so a value typed without
                // the literals has them inserted here.
                if (element is LiteralMaskElement)
                {
                    formattedValue.Append(element.MaskCharacter);
                    continue;
                }

                // This check runs only for elements that need input, so a mask ending in literals
                // still appends them after the value is used up.
                if (index >= numOfInChars)
                {
                    throw new CateFormatException(inValue + "can't be formatted with this mask:" + mask);
                }

                char valueChar = inValue[index];

                String validatedChar = element.GetFormat(valueChar);
                // When the element rejects the character, the element is skipped and the same
                // input character is tried against the next element, because index is not
                // advanced.
                if (validatedChar == null)
                {
                    continue;
                }

                index++;

                // Shift state carries across elements until the other shift action appears;
                // SHIFT_UP and SHIFT_DOWN clear each other, so at most one of them applies.
                if (shiftUp)
                {
                    validatedChar = validatedChar.ToUpper();
                }

                if (shiftDown)
                {
                    validatedChar = validatedChar.ToLower();
                }

                formattedValue.Append(validatedChar);
            }

            return formattedValue.ToString();
        }

        /// <summary>
        /// Null or empty counts as valid. Any other value must match the full anchored pattern,
        /// literals included, and a pattern syntax error is rethrown as CateFormatException.
        /// </summary>
        public override bool IsValid(String inValue)
        {
            if (IsNullOrEmpty(inValue))
            {
                return true;
            }
            try
            {
                SpcfMatcher matcher = regExPattern.Matcher(inValue);
                return matcher.Find();
            }
            catch (SpcfPatternSyntaxException e)
            {
                throw new CateFormatException(e);
            }
        }

        /// <summary>
        /// A value that already matches the literal-free pattern is passed on unchanged; otherwise
        /// literals are removed by position. toFormat then formats the result, so the target
        /// decides the final shape.
        /// </summary>
        public override String Translate(CateAbstractFormat toFormat, String fromValue)
        {
            // Translate the texts from one mask to another
            String value;

            if (IsWithoutLiterals(fromValue))
            {
                value = fromValue;
            }
            else
            {
                value = StripLiterals(fromValue);
            }

            return toFormat.Format(value);
        }

        public override CateDataType DataType
        {
            get
            {
                return CateDataType.CUSTOM;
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
        #region instance methods

        /// <summary>
        /// Pairs the value's characters with the mask elements by position and drops each character
        /// standing at a literal element. A value shorter than the element count makes the indexing
        /// throw.
        /// </summary>
        private String StripLiterals(String inValue)
        {
            SpcfStringBuilder strippedValue = SpcfStringBuilder.CreateInstance();

            int index = 0;
            foreach (MaskElement element in maskElements)
            {
                char valueChar = inValue[index++];
                if (!(element is LiteralMaskElement))
                {
                    strippedValue.Append(valueChar);
                }
            }

            return strippedValue.ToString();
        }

        /// <summary>
        /// True when the value matches the anchored pattern built from the non-literal elements
        /// alone.
        /// </summary>
        private bool IsWithoutLiterals(String inValue)
        {
            try
            {
                SpcfMatcher matcher = regExNoLiteralsPattern.Matcher(inValue);
                return matcher.Find();
            }
            catch (SpcfPatternSyntaxException e)
            {
                throw new CateFormatException(e);
            }
        }


        #endregion
        #endregion

        #region Data Members

        private String mask;
		private String regularExpression;
		private readonly SpcfPattern regExPattern;
		private readonly SpcfPattern regExNoLiteralsPattern;
		/// <summary>
		/// Non-action mask characters in mask order; Format and StripLiterals walk this list, so
		/// its order defines the positions in a value.
		/// </summary>
		private SpcfArrayList<MaskElement> maskElements = SpcfArrayList<MaskElement>.CreateInstance();

		/// <summary>
		/// Shared table from action character to action, filled once by the static constructor and
		/// only read afterwards.
		/// </summary>
		private static SpcfHashMap<char, MaskAction> maskActions;
		/// <summary>
		/// Per-instance map from mask index to action, replayed by Format; these indexes count
		/// action characters too, unlike positions in maskElements.
		/// </summary>
		private SpcfHashMap<int, MaskAction> actions = SpcfHashMap<int, MaskAction>.CreateInstance();

        #endregion
        /// <summary>
        /// Runs once before the class is first used, so the table is ready when the instance
        /// constructor reads it.
        /// </summary>
        static CustomFormat()
        {
            maskActions = SpcfHashMap<char, MaskAction>.CreateInstance();
            maskActions.Add('<', MaskAction.SHIFT_DOWN);
            maskActions.Add('>', MaskAction.SHIFT_UP);
            maskActions.Add('|', MaskAction.DISABLE_ESCAPE);
            maskActions.Add('\\', MaskAction.ESCAPE);
        }
    }
}
