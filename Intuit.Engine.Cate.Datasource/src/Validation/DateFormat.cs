/*
 * Handles date values against a date-pattern mask. The constructor calls CheckValidity, which
 * builds the formatter from the mask, and the other methods parse with that formatter. Format is
 * the exception: it reads input in the fixed year-month-day layout and writes it in the mask's
 * layout, while IsValid, Compare, InRange and Translate expect values already in the mask's
 * layout. Failures become CateFormatException everywhere except IsValid, which turns the common
 * parse exceptions into false.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Engine.Cate.Datasource.Validation
{
    public sealed class DateFormat : CateAbstractFormat
    {
        #region static methods

        public static CateAbstractFormat CreateInstance(String mask)
		{
			return new DateFormat(mask);
		}

        #endregion
        #region instance methods

        #region from CateAbstractFormat

        /// <summary>
        /// Example: with mask MM/dd/yyyy, a value written year-month-day with dashes comes back in
        /// month/day/year order. There is no null or empty shortcut here, and every exception type,
        /// not only the listed ones, ends up as CateFormatException.
        /// </summary>
        public override String Format(String inValue)
		{
			// Format the Value according to mask and returns it
			String formattedValue;
			try
			{
				SpcfCalendar stdCal = SpcfDateFormat.Parse(inValue, defaultDateMask);
				formattedValue = currentDateFormat.Format(stdCal);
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
			catch (Exception e)
			{
				throw new CateFormatException(e);
			}
			return formattedValue;
		}
		
		/// <summary>
		/// A value is valid when the mask formatter parses it to a non-null calendar. The three
		/// caught parse exceptions give false, and any other exception propagates.
		/// </summary>
		public override bool IsValid(String inValue)
		{
			if (IsNullOrEmpty(inValue))
			{
				return true;
			}
			
			try
			{
				SpcfCalendar cal = currentDateFormat.Parse(inValue);
				return cal != null;
			}
			catch (SpcfArgumentNullException )
			{
				return false;
			}
			catch (SpcfArgumentOutOfRangeException )
			{
				return false;
			}
			catch (SpcfFormatException )
			{
				return false;
			}
		}
		
		/// <summary>
		/// Returns the sign from CompareTo on the two parsed dates. Both values must be in the
		/// mask's layout, and a parse failure throws CateFormatException.
		/// </summary>
		public override int Compare(String inValue, String compareValue)
		{
			try
			{
				SpcfCalendar cal1 = currentDateFormat.Parse(inValue);
				SpcfCalendar cal2 = currentDateFormat.Parse(compareValue);
				return cal1.CompareTo(cal2);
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
		
		/// <summary>
		/// Both bounds are inclusive, so a date equal to the minimum or the maximum is in range.
		/// The bounds are parsed with the same mask and must use its layout.
		/// </summary>
		public override bool InRange(String testValue, String minValue, String maxValue)
		{
			if (IsNullOrEmpty(testValue))
			{
				return true;
			}
			
			try
			{
				SpcfCalendar testCal = currentDateFormat.Parse(testValue);
				SpcfCalendar minCal = currentDateFormat.Parse(minValue);
				SpcfCalendar maxCal = currentDateFormat.Parse(maxValue);
				return ((testCal.Equals(minCal) || testCal.After(minCal)) && (testCal.Equals(maxCal) || testCal.Before(maxCal)));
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
        #region from CateAbstractFormat

        /// <summary>
        /// The base check runs first. A formatter is then created with the mask as its pattern, so
        /// a rejected pattern surfaces as CateFormatException from the constructor.
        /// </summary>
        protected override void CheckValidity()
        {
            base.CheckValidity();
            try
            {
                currentDateFormat = SpcfDateFormat.CreateInstance(); 
                currentDateFormat.SetPattern(Mask);
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfIllegalArgumentException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfClassCastException e)
            {
                throw new CateFormatException(e);
            }
            catch (SpcfFormatException e)
            {
                throw new CateFormatException(e);
            }
        }

        /// <summary>
        /// Only toFormat's mask is used, as the date pattern for output, and its Format method is
        /// not called. The exceptions are rethrown with their message only.
        /// </summary>
        public override String Translate(CateAbstractFormat toFormat, String fromValue)
        {
            // Translate the texts from one mask to another
            if (IsNullOrEmpty(fromValue))
            {
                return fromValue;
            }
            try
            {
                SpcfCalendar stdCal = currentDateFormat.Parse(fromValue);
                return SpcfDateFormat.Format(stdCal, toFormat.Mask);
            }
            catch (SpcfArgumentNullException e)
            {
                throw new CateFormatException(e.Message);
            }
            catch (SpcfArgumentOutOfRangeException e)
            {
                throw new CateFormatException(e.Message);
            }
            catch (SpcfFormatException e)
            {
                throw new CateFormatException(e.Message);
            }
        }

        public override CateDataType DataType
        {
            get
            {
                return CateDataType.DATE;
            }
        }

        #endregion
        #endregion

        #region constructors

        /// <summary>
        /// Calling CheckValidity here sets currentDateFormat before the instance can be used; a bad
        /// mask makes construction fail.
        /// </summary>
        protected DateFormat(String mask): base(mask)
        {
            CheckValidity();
		}

        #endregion
        #region data members

        /// <summary>
        /// Fixed input layout read by Format, independent of the instance mask.
        /// </summary>
        private const String defaultDateMask = "yyyy-MM-dd";
		/// <summary>
		/// Set by CheckValidity; it stays null only until the constructor body runs.
		/// </summary>
		private SpcfDateFormat currentDateFormat = null;

        #endregion
    }
}
