using System;
using Intuit.Engine.Cate.Datasource.Validation;
namespace Intuit.Engine.Cate.Datasource.Validation
{
	/// <summary> An <code>AbstractFormat</code> object implements the
	/// logic to do a data range validation against a particular value's
	/// format.
	/// </summary>
	public abstract class CateAbstractFormat
	{
		/// <summary> <p>Getter for the mask.</p>
		/// 
		/// </summary>
		/// <returns> the mask.
		/// </returns>
		virtual public string Mask
		{
            get { return mask; }
		}
		/// <summary> <p>Getter for the regular expression.</p>
		/// 
		/// </summary>
		/// <returns> the regular expression.
		/// </returns>
		virtual public string RegularExpression
		{
            // The base class offers no regular expression and returns an empty string.
            get { return ""; }
		}

        public abstract string Format(string inValue);
        public abstract bool IsValid(string inValue);
        public abstract CateDataType DataType { get; }

		
		/// <summary> <p>An 'enumeration' that defines the type
		/// of base object the <code>AbstractFormat</code> class
		/// is formatting.</p>
		/// </summary>
		private const System.String NUMERIC = "Numeric";
		private const System.String TEXT = "Text";
		private const System.String DATE = "Date";
		private const System.String CUSTOM = "Custom";
		
		private readonly System.String mask;
		
		protected CateAbstractFormat(System.String maskParam)
		{
			mask = maskParam;
		}
		
		/// <summary> Creates an instance of an <code>AbstractFormat</code> subtype
		/// for a particular data type.
		/// 
		/// </summary>
		/// <param name="dataType">the type of object the <code>AbstractFormat</code> will handle
		/// CateDataType.LONG or CateDataType.DOUBLE, both of which are instances of
		/// <code>NumberAbstractFormat</code>), CateDataType.DATE indicates
		/// an implementation of <code>DateFormat</code> and CateDataType.TEXT
		/// indicates an implementation of
		/// <code>TextAbstractFormat</code>.
		/// </param>
		/// <param name="mask">the mask to be passed to the <code>AbstractFormat</code>
		/// implementation.
		/// </param>
		/// <returns> the <code>AbstractFormat</code> instance based on the
		/// data type passed as a paramter.
		/// </returns>
		public static CateAbstractFormat CreateInstance(CateDataType dataType, System.String mask)
		{
			return CreateFormat(mask, dataType);
		}
		
		/// <summary> Creates an instance of an <code>AbstractFormat</code> subtype
		/// for a particular data type.
		/// 
		/// </summary>
		/// <param name="dataType">the type of object the <code>AbstractFormat</code> will handle
		/// NUMERIC indicates an instance of <code>NumberAbstractFormat</code>),
		/// DATE indicates an implementation of <code>DateFormat</code> and
		/// TEXT indicates an implementation of .
		/// <code>TextAbstractFormat</code>.
		/// </param>
		/// <param name="mask">the mask to be passed to the <code>AbstractFormat</code>
		/// implementation.
		/// </param>
		/// <returns> the <code>AbstractFormat</code> instance based on the
		/// data type passed as a parameter.
		/// </returns>
		public static CateAbstractFormat CreateInstance(System.String dataType, System.String mask)
		{
			return CreateFormat(mask, GetDataTypeFromString(dataType, mask));
		}
		
		/// <summary> Creates an instance of an <code>AbstractFormat</code> subtype
		/// for a particular data type. Using the format [] at the end of the type is used to
		/// delineate the mask to be used by the specific <code>AbstractFormat</code> subtype.
		/// </summary>
		/// <param name="combinedMask">the type of object the <code>AbstractFormat</code> will handle
		/// NUMERIC or NUMERIC.DECIMAL indicates an instance of <code>NumberAbstractFormat</code>),
		/// DATE, TEXT or CUSTOM.
		/// </param>
		/// <returns> the <code>AbstractFormat</code> instance based on the
		/// data type passed as a parameter.
		/// </returns>
		public static CateAbstractFormat CreateInstance(System.String combinedMask)
		{
			// Expects "Type[mask]", e.g. "Numeric[999.99]": type "Numeric", mask "999.99", which
			// gives DOUBLE because of the '.'.
			int maskIndex = combinedMask.IndexOf('[');
			int endBrace = combinedMask.IndexOf(']');
			// The '[' must not be first, so a type name is required, and a ']' must follow it;
			// otherwise this throws "Mask is missing".
			if (maskIndex > 0 && endBrace > maskIndex)
			{
				System.String mask = "";
				// With empty brackets, e.g. "Text[]", the mask becomes the '[' character itself,
				// not an empty string.
				if (endBrace - maskIndex == 1)
				{
					mask += combinedMask[maskIndex];
				}
				else
				{
					mask = combinedMask.Substring(maskIndex + 1, (endBrace) - (maskIndex + 1));
				}
				// Only the text before '['; anything after ']' is ignored.
				CateDataType type = GetDataTypeFromString(combinedMask.Substring(0, (maskIndex) - (0)), mask);
				return CreateFormat(mask, type);
			}
			else
			{
				throw new CateFormatException("Mask is missing");
			}
		}

		
		/// <summary> Creates an instance of an <code>AbstractFormat</code> subtype
		/// for a particular data type. Using the format [] at the end of the type is used to
		/// delineate the mask to be used by the specific <code>AbstractFormat</code> subtype.
		/// </summary>
		/// <param name="mask">the mask to be used in conjunction with the <code>AbstractFormat</code>sub type
		/// </param>
		/// <param name="dataType">the data type to use when formatting
		/// </param>
		/// <returns> the <code>AbstractFormat</code> instance based on the
		/// data type passed as a parameter.
		/// </returns>
		private static CateAbstractFormat CreateFormat(string mask, CateDataType dataType)
		{
			CateAbstractFormat abstractFormat;
			switch (dataType)
            {
                // Long and double both go to the numeric format; the mask decides precision.
                case CateDataType.LONG:
                case CateDataType.DOUBLE:
                    {
                        abstractFormat = NumericFormat.CreateInstance(mask);
				        break;
                    }
				case CateDataType.DATE:
					{
						abstractFormat = DateFormat.CreateInstance(mask);
						break;
					}
				
				case CateDataType.TEXT:
					{
						abstractFormat = TextFormat.CreateInstance(mask);
						break;
					}
				
				case CateDataType.CUSTOM:
					{
						abstractFormat = CustomFormat.CreateInstance(mask);
						break;
					}
				
				default:
					{
						// Reached for any enum value not listed above.
						throw new CateFormatException("Unknown type: " + dataType);
					}
				
			}
			return abstractFormat;
		}
		
		/// <summary> <p>Getter for type.  Returns static values
		/// <code>NUMERIC</code>, <code>TEXT</code> or
		/// <code>DATE</code>.</p>
		/// 
		/// </summary>
		/// <param name="dataType">the datatype to use when formatting
		/// </param>
		/// <returns> the type.
		/// </returns>
		private static CateDataType GetDataTypeFromString(System.String dataType, System.String mask)
		{
            CateDataType result;
			
			// Names must match exactly and case-sensitively: "Numeric", "Date", "Text" or
			// "Custom".
			if (NUMERIC.Equals(dataType))
			{
                // Any '.' in the mask makes it DOUBLE; with no '.' it is LONG. A null mask throws
                // here.
                result = (mask.IndexOf('.') > -1 ? CateDataType.DOUBLE : CateDataType.LONG);
			}
			else if (DATE.Equals(dataType))
			{
				result = CateDataType.DATE;
			}
			else if (TEXT.Equals(dataType))
			{
				result = CateDataType.TEXT;
			}
			else if (CUSTOM.Equals(dataType))
			{
				result = CateDataType.CUSTOM;
			}
			else
			{
				throw new CateFormatException("Unknown data type: " + dataType);
			}
			return result;
		}

		/// <summary>Performs a method-specific comparison of the first parameter against
		/// the second.<p>  Note that it's possible for the second value to be
		/// stored as the base datatype.  For instance, if the base data
		/// type was a date, such as January 1, 2006, the value could
		/// be stored as string with any
		/// value of GMT 0:0:0.000 January 1, 2006.  Since Gregorian Calendar
		/// handles date this way, we're going to have to compare the
		/// highest precisions first when doing text compares.</p>
		/// 
		/// </summary>
		/// <param name="inValue">The value to test for whether it is greater than,
		/// equal to, or less than the second parameter.
		/// </param>
		/// <param name="compareValue">The value against which the first parameter is tested.
		/// </param>
		/// <returns> An integer value indicating whether the first object is less than than
		/// the second parameter. -1 indicates that the first argument was less than the
		/// second, 0 indicates that the first was
		/// equal to the second, 1 inditcates that the first was  greater
		/// 
		/// than the second.
		/// </returns>
		public virtual int Compare(string inValue, string compareValue)
		{
			// Ordinal comparison by character code, with no number or date parsing, so "10" sorts
			// before "9". Subclasses override this for typed order. The result's sign matters, not
			// exact ±1.
			return string.CompareOrdinal(inValue, compareValue);
		}

		/// <summary>Performs a method-specific comparison of the first parameter against
		/// the second, where the second object is of the same format, but
		/// may have a different mask.
		/// </summary>
		/// <param name="inValue">The value to test for whether it is greater than,
		/// equal to, or less than the second parameter.
		/// </param>
		/// <param name="compareValue">The value against which the first parameter is tested.
		/// </param>
		/// <param name="compareFormat">The format of the second parameter
		/// </param>
		/// <returns> An integer value indicating whether the first object is less than than
		/// the second parameter.
		/// -1 indicates that the first argument was less than the
		/// second,
		/// 0 indicates that the first was
		/// equal to the second,
		/// 1 indicates that the first was  greater
		/// than the second.
		/// </returns>
		public virtual int Compare(string inValue, string compareValue, CateAbstractFormat compareFormat)
		{
			// Formats must have the same data type; otherwise this throws before any value is
			// translated.
			if (!IsCompatible(compareFormat))
			{
				throw new CateFormatException("Format Incompatibility: Format:" + compareFormat.DataType + " can't be compared to " + DataType);
			}
			// The compare value is first converted into this format, then compared with this
			// format's Compare.
			return Compare(inValue, compareFormat.Translate(this, compareValue));
		}
		
		/// <summary>Determines whether the first value is within the range specified.
		/// </summary>
		/// <param name="testValue">the value to test to see whether it is in range
		/// </param>
		/// <param name="minValue">the value that the test value
		/// should be greater than (inclusive)
		/// </param>
		/// <param name="maxValue">the value that the test value
		/// should be less than or equal to
		/// </param>
		/// <returns> true iff the first value is within the range passed.
		/// </returns>
		public virtual bool InRange(string testValue, string minValue, string maxValue)
		{
			// Empty or null input is always treated as in range.
			if (IsNullOrEmpty(testValue))
			{
				return true;
			}

		    // Inclusive at both ends and ordinal in the base class, so numbers of different
		    // lengths can compare wrongly unless overridden.
		    return (string.CompareOrdinal(testValue, minValue) >= 0) &&
		           (string.CompareOrdinal(testValue, maxValue) <= 0);
		}

        /// <summary>
        /// <p>Translates the specified fromValue from the format specified
        /// by fromFormat to this format.</p>
        /// </summary>
        /// <param name="toFormat"> CateAbstractFormat to which to translate </param>
        /// <param name="fromValue"> Value to translate from </param>
        /// <returns> fromValue translated </returns>
        public virtual string Translate(CateAbstractFormat toFormat, string fromValue)
        {
            return fromValue;
        }

		/// <summary>Tests whether this format is compatible with the format passed
		/// as the parameter. Compatible implies that the formats
		/// are of the same data type, e.g. number, date, etc. and for
		/// number both are either real or integral. Later the isCompatible
		/// should be extend to takea  mask.
		/// </summary>
		/// <param name="compareFormat">the format to compare against
		/// </param>
		/// <returns> true of compatible, false otherwise.
		/// </returns>
		public virtual bool IsCompatible(CateAbstractFormat compareFormat)
		{
			// Only the data type is compared; masks are ignored.
			return (compareFormat.DataType == DataType);
		}

		/// <summary> <p>Tests whether the parameter is null or empty.</p>
		/// 
		/// </summary>
		/// <param name="testValue">the test value
		/// </param>
		/// <returns> <p>True of the parameter is null or empty.</p>
		/// </returns>
		protected virtual bool IsNullOrEmpty(string testValue)
		{
			return (testValue == null || testValue.Length < 1);
		}
		
		/// <summary> <p>Ensures the mask is not empty.</p>
		/// 
		/// </summary>
		/// <throws>  CateFormatException </throws>
		protected virtual void  CheckValidity()
		{
			// Subclasses call this to reject a null or empty mask.
			if (IsNullOrEmpty(mask))
			{
				throw new CateFormatException("Mask is empty");
			}
		}
	}
}
