/*
 * Handles numeric values against a number-pattern mask. StripNumericFormat first reduces a value
 * to letters, digits, '.' and '-'; the result is parsed as a double when it contains '.',
 * otherwise as a long, and is then formatted or compared. The CheckValidity call in the
 * constructor tests the mask and records whether it has a decimal point, which sets DataType and
 * makes InRange compare as doubles. Format wraps every exception in CateFormatException and
 * IsValid reports any failure as false, while Compare, InRange and Translate wrap only the three
 * listed exception types.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Engine.Cate.Datasource.Validation
{
    public sealed class NumericFormat : CateAbstractFormat
    {
        #region static methods

        public static CateAbstractFormat CreateInstance(String mask)
		{
			return new NumericFormat(mask);
		}

        #endregion
        #region instance methods

        #region from CateAbstractFormat

        /// <summary>
        /// Examples: "1,234" strips to "1234" and is parsed as the long 1234; "$12.50" strips to
        /// "12.50" and is parsed as the double 12.5; "12abc" keeps its letters, fails to parse and
        /// throws CateFormatException. The mask then lays out the number.
        /// </summary>
        public override String Format(String inValue)
        {
            // Format the Value according to mask and returns it
            String formattedValue;
            if (IsNullOrEmpty(inValue))
            {
                return inValue;
            }

            try
            {
                String strippedInNumber = StripNumericFormat(inValue);
                if (strippedInNumber.Length == 0)
                {
                    return "";
                }

                // The parse type here follows the input, not the mask: a '.' in the stripped value
                // means double.
                if (strippedInNumber.IndexOf('.') > - 1)
                {
                    double doubleInNumber = double.Parse(strippedInNumber);
                    formattedValue = SpcfNumberFormat.Format(doubleInNumber, Mask);
                }
                else
                {
                    long longInNumber = System.Convert.ToInt64(strippedInNumber);
                    formattedValue = SpcfNumberFormat.Format(longInNumber, Mask);
                }
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfNumberFormatException e)
            {
                throw new CateFormatException(e);
            }
            catch (Exception e)
            {
                throw new CateFormatException(e);
            }

            return formattedValue;
        }

        /// <summary>
        /// Null or empty is valid. Any other value is valid when Format returns a non-empty string,
        /// and any exception from Format means invalid.
        /// </summary>
        public override bool IsValid(String inValue)
        {
            if (IsNullOrEmpty(inValue))
            {
                return true;
            }

            try
            {
                return !Format(inValue).Equals("");
            }
            catch (CateFormatException )
            {
                return false;
            }
            catch (Exception )
            {
                return false;
            }
		}

        /// <summary>
        /// Example: "1,000" against "999.5" compares 1000.0 with 999.5 because the second value has
        /// a '.', so the result is positive. Exceptions other than the three caught types pass
        /// through unwrapped.
        /// </summary>
        public override int Compare(String inValue, String compareValue)
        {
            try
            {
                String firstStrippedValue = StripNumericFormat(inValue);
                String secondStrippedValue = StripNumericFormat(compareValue);

                // If either value contains a '.', both are parsed as doubles; otherwise both are
                // parsed as longs.
                if (firstStrippedValue.IndexOf('.') > -1 || secondStrippedValue.IndexOf('.') > -1)
                {
                    double doubleNum1 = double.Parse(firstStrippedValue);
                    double doubleNum2 = double.Parse(secondStrippedValue);
                    return doubleNum1.CompareTo(doubleNum2);
                }
                else
                {
                    long longNum1 = System.Convert.ToInt64(firstStrippedValue);
                    long longNum2 = System.Convert.ToInt64(secondStrippedValue);
                    return longNum1.CompareTo(longNum2);
                }
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfNumberFormatException e)
            {
                throw new CateFormatException(e);
            }
        }

        /// <summary>
        /// Both bounds are inclusive. Example: with a mask that has no '.', test "5", min "1" and
        /// max "10" compare as longs and give true; in that branch min and max must also parse as
        /// whole numbers.
        /// </summary>
        public override bool InRange(String testValue, String minValue, String maxValue)
        {
            if (IsNullOrEmpty(testValue))
            {
                return true;
            }

            try
            {
                // The number type here comes from the mask, or is double when the test value
                // contains a decimal point.
                if (hasDecPoint || StripNumericFormat(testValue).IndexOf('.') > -1)
                {
                    double testNumber = double.Parse(StripNumericFormat(testValue));
                    double minNumber = double.Parse(StripNumericFormat(minValue));
                    double maxNumber = double.Parse(StripNumericFormat(maxValue));
                    return testNumber >= minNumber && maxNumber >= testNumber;
                }
                else
                {
                    long testNumber =  System.Convert.ToInt64(StripNumericFormat(testValue));
                    long minNumber = System.Convert.ToInt64(StripNumericFormat(minValue));
                    long maxNumber = System.Convert.ToInt64(StripNumericFormat(maxValue));
                    return testNumber >= minNumber && testNumber <= maxNumber;
                }
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfNumberFormatException e)
            {
                throw new CateFormatException(e);
            }
        }

        /// <summary>
        /// Stripping only checks that the value has usable characters. toFormat receives the
        /// original fromValue, so the target's own Format does any stripping.
        /// </summary>
        public override String Translate(CateAbstractFormat toFormat, String fromValue)
        {
            // Translate the texts from one mask to another
            String strippedValue;
            if (IsNullOrEmpty(fromValue))
            {
                return fromValue;
            }

            strippedValue = StripNumericFormat(fromValue);
            if (strippedValue.Length == 0)
            {
                return "";
            }

            try
            {
                    return toFormat.Format(fromValue);
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e.Message);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new CateFormatException(e.Message);
            }
            catch (SpcfNumberFormatException e)
            {
                throw new CateFormatException(e.Message);
            }
        }

        /// <summary>
        /// Example: mask "#,##0.00" contains '.', so the type is DOUBLE, while "#,##0" gives LONG.
        /// </summary>
        public override CateDataType DataType
        {
            get
            {
                CateDataType dataType = CateDataType.LONG;
                if (hasDecPoint)
                {
                    dataType = CateDataType.DOUBLE;
                }
                return dataType;
            }
        }

        #endregion
        #region instance methods

        /// <summary>
        /// Keeps letters, digits, '.' and '-' in order and drops everything else, so "-1,234.56"
        /// becomes "-1234.56" and "(12)" becomes "12". When nothing is kept, as with "$", the
        /// original string is returned, so non-empty input never gives an empty result.
        /// </summary>
        private String StripNumericFormat(String inNumber)
        {
            String pureNumber = "";
            for (int i = 0; i < inNumber.Length; i++)
            {
                char c = inNumber[i];
                if (Char.IsLetterOrDigit(c) || c == '.' || c == '-')
                {
                    pureNumber += c;
                }
            }
            if (pureNumber.Length == 0)
            {
                pureNumber = inNumber;
            }
            return pureNumber;
        }

        #endregion
        #endregion

        #region constructor

        /// <summary>
        /// CheckValidity runs here so that hasDecPoint is set before any other method reads it.
        /// </summary>
        protected NumericFormat(String mask)
            : base(mask)
        {
            CheckValidity();
        }

        #endregion

        #region instance methods

        #region from CateAbstractFormat

        /// <summary>
        /// The number-format object only serves to make a mask its pattern rejects fail here, and
        /// it is not kept. hasDecPoint is set after SetPattern, so it is recorded only for an
        /// accepted mask.
        /// </summary>
        protected override void CheckValidity()
        {
            base.CheckValidity();
            try
            {
                SpcfNumberFormat format = SpcfNumberFormat.CreateInstance();
                format.SetPattern(Mask);
                hasDecPoint = Mask.IndexOf(".") > -1;
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfFormatException e)
            {
                throw new CateFormatException(e);
            }
        }

        #endregion
        #endregion

        #region data members

        /// <summary>
        /// True when the mask contains '.'; DataType and InRange read it.
        /// </summary>
        private bool hasDecPoint;

        #endregion
    }
}
