using System;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability;
namespace Intuit.Engine.Cate.Datasource.Validation
{
	/// <summary> <p>Element of a <code>Mask</code>.</p>
	/// 
	/// <p>Multiple elements are combined to form a complete
	/// <code>Mask</code>.</p>
	/// </summary>
	public abstract class MaskElement
	{
		/// <summary> <p>Getter for fixed regular expression.</p>
		/// 
		/// </summary>
		/// <returns> <p>The fixed regular expression.</p>
		/// </returns>
		virtual public string RegEx
		{
            get { return regularExpression; }
		}
		/// <summary> <p>Getter for the mask character.</p>
		/// 
		/// </summary>
		/// <returns> <p>The character.</p>
		/// </returns>
		virtual public char MaskCharacter
		{
            get { return maskCharacter; }
		}
		private static readonly char DIGIT_REQUIRED = '0';
		private static readonly char DIGIT = '9';
		private static readonly char DIGIT_OR_SPACE = '#';
		private static readonly char LETTER_REQUIRED = 'L';
		private static readonly char LETTER = '?';
		private static readonly char CHARACTER_REQUIRED = '&';
		private static readonly char CHARACTER = 'C';
		private static readonly char ALPHANUMERIC_REQUIRED = 'A';
		private static readonly char ALPHANUMERIC_CHAR = 'a';
		
		private static readonly string DIGIT_REQUIRED_REGEX = "\\d";
		private static readonly string DIGIT_REGEX = "\\d?";
		/// <summary>
		/// Despite the name, this accepts a digit, '+' or '-', and also nothing, as it is optional.
		/// </summary>
		private static readonly string DIGIT_OR_SPACE_REGEX = "[\\d+-]?";
		private static readonly string LETTER_REQUIRED_REGEX = "[A-Za-z]";
		private static readonly string LETTER_REGEX = "[A-Za-z]?";
		/// <summary>
		/// Word characters, any Unicode punctuation, or a plain space.
		/// </summary>
		private static readonly string CHARACTER_REQUIRED_REGEX = "[\\w\\p{P} ]";
		private static readonly string CHARACTER_REGEX = "[\\w\\p{P} ]?";
		private static readonly string ALPHANUMERIC_REQUIRED_REGEX = @"[A-Za-z0-9]";
		private static readonly string ALPHANUMERIC_CHAR_REGEX = @"[A-Za-z0-9]?";
		
		protected const string optionalRegEx = "?";
		
		private static SpcfHashMap<char, MaskElement> elements;
		
		protected readonly char maskCharacter;
		protected readonly string regularExpression;
		protected readonly bool required;
		protected readonly bool spaceAcceptable;

		static MaskElement()
		{
            // Only the nine mask characters below are entered in the map; every other character
            // becomes a literal in GetInstance.
            elements = SpcfHashMap<object, object>.CreateInstance<char, MaskElement>();

		    elements.Add(DIGIT_REQUIRED, CreateInstance(DIGIT_REQUIRED));
			elements.Add(DIGIT, CreateInstance(DIGIT));
		    elements.Add(DIGIT_OR_SPACE, CreateInstance(DIGIT_OR_SPACE));
			elements.Add(LETTER_REQUIRED, CreateInstance(LETTER_REQUIRED));
		    elements.Add(LETTER, CreateInstance(LETTER));
        	elements.Add(CHARACTER_REQUIRED, CreateInstance(CHARACTER_REQUIRED));
			elements.Add(CHARACTER, CreateInstance(CHARACTER));
        	elements.Add(ALPHANUMERIC_REQUIRED, CreateInstance(ALPHANUMERIC_REQUIRED));
			elements.Add(ALPHANUMERIC_CHAR, CreateInstance(ALPHANUMERIC_CHAR));
		}

        public abstract bool IsValid(char character);
		
		/// <summary> <p>Constructs a new <code>MaskElement</code>.</p>
		/// 
		/// </summary>
		/// <param name="maskCharacter">The mask character.
		/// </param>
		public MaskElement(char maskCharacter, bool required, string regularExpression, bool spaceAcceptable)
		{
			this.maskCharacter = maskCharacter;
			this.required = required;
			this.regularExpression = regularExpression;
			this.spaceAcceptable = spaceAcceptable;
		}

		/// <summary> <p>Retrieves an instance of a <code>MaskElement</code> for the
		/// specified mask character and whether or not the mask character
		/// has been escaped.</p>
		/// <p>Indexed by the mask character itself. Since the escape character
		/// is not included in the index, if the mask character is escaped
		/// then the escape character.</p>
		/// 
		/// </summary>
		/// <param name="maskCharacter">The character to load an instance of.
		/// </param>
		/// <param name="escapeOn">Whether the mask character has been escaped.
		/// </param>
		public static MaskElement GetInstance(char maskCharacter, bool escapeOn)
		{
			MaskElement element;
			// An escaped mask character, even a known one, is matched as a literal of itself.
			if (elements.ContainsKey(maskCharacter) && !escapeOn)
			{
				element = elements.GetItem(maskCharacter);
			}
			else
			{
				// A new literal is made on each call; literals are never cached. They are required
				// and match only the character itself.
				element = new LiteralMaskElement(maskCharacter, true, System.Text.RegularExpressions.Regex.Escape(char.ToString(maskCharacter)), false);
			}
			
			return element;
		}

        /// <summary>
        /// Returns null for any character that is not one of the nine mask characters.
        /// </summary>
        public static MaskElement CreateInstance(char maskCharacter)
        {
            MaskElement element = null;
            if (maskCharacter == DIGIT_REQUIRED)
            {
                // Required elements use the bare class; the optional ones add "?" so the regex
                // also accepts no character.
                element = new NumericMaskElement(maskCharacter, true, DIGIT_REQUIRED_REGEX, false);
            }
            else if (maskCharacter == DIGIT)
            {
                element = new NumericMaskElement(maskCharacter, false, DIGIT_REGEX, false);
            }
            else if (maskCharacter == DIGIT_OR_SPACE)
            {
                element = new NumericMaskElement(maskCharacter, false, DIGIT_OR_SPACE_REGEX, false);
            }
            else if (maskCharacter == LETTER_REQUIRED)
            {
                element = new LetterMaskElement(maskCharacter, true, LETTER_REQUIRED_REGEX, false);
            }
            else if (maskCharacter == LETTER)
            {
                element = new LetterMaskElement(maskCharacter, false, LETTER_REGEX, false);
            }
            else if (maskCharacter == CHARACTER_REQUIRED)
            {
                element = new CharacterMaskElement(maskCharacter, true, CHARACTER_REQUIRED_REGEX, false);
            }
            else if (maskCharacter == CHARACTER)
            {
                element = new CharacterMaskElement(maskCharacter, false, CHARACTER_REGEX, false);
            }
            else if (maskCharacter == ALPHANUMERIC_REQUIRED)
            {
                element = new AlphaNumericMaskElement(maskCharacter, true, ALPHANUMERIC_REQUIRED_REGEX, false);
            }
            else if (maskCharacter == ALPHANUMERIC_CHAR)
            {
                element = new AlphaNumericMaskElement(maskCharacter, false, ALPHANUMERIC_CHAR_REGEX, false);
            }
            return element;
        }


		/// <summary> <p>Returns whether this <code>MaskElement</code> is required.</p>
		/// 
		/// </summary>
		/// <returns> whether this <code>MaskElement</code> is required.
		/// </returns>
		public virtual bool IsRequired()
		{
			return required;
		}
		
		/// <summary> <p>Receives as a parameter the current mask character and
		/// returns what the <code>MaskElement</code> can format the
		/// mask character to.</p>
		/// 
		/// <p>If the <code>MaskElement</code> can't format this character
		/// or the character is invalid for this <code>MaskElement</code>
		/// and can't be formatted a <code>FormatException</code> will
		/// be thrown.</p>
		/// 
		/// </summary>
		/// <param name="currentCharacter">The character to be formatted or validated.
		/// </param>
		/// <returns> the formatted character.
		/// </returns>
		/// <throws>  FormatException thrown when character is not</throws>
		/// <summary>                  valid.
		/// </summary>
		public virtual string GetFormat(char currentCharacter)
		{
			string element;
			// Valid input is kept; if invalid, an optional element gives null (skip), a required
			// element that accepts space gives " ", and any other required element throws.
			bool valid = IsValid(currentCharacter);
			if (valid)
			{
				element = char.ToString(currentCharacter);
			}
			else if (!required)
			{
				element = null;
			}
			else if (required && spaceAcceptable)
			{
				element = " ";
			}
			else
			{
				// The message has no space between the character and "can't".
				throw new CateFormatException(currentCharacter + "can't be formatted with this mask:" + maskCharacter);
			}
			return element;
		}
	}
}
