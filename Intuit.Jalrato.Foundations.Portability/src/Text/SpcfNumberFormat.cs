using System;

using Intuit.Jalrato.Foundations.Portability;


namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// The static helpers build a new formatter on each call, so no state is shared between calls.
	/// </summary>
	public abstract class SpcfNumberFormat
	{
		/// <summary> 
		/// 
		/// Method to format number for the instance.
		/// 
		/// </summary>
		/// <param name="number">double value to be formatted.
		/// </param>
		/// <returns> formatted value as string.
		/// </returns>
		public static String Format(double number, String pattern)
		{
			
			// The pattern must be set before Format, because it configures this fresh instance.
			SpcfNumberFormat instance = SpcfFactory.Instance.CreateNumberFormat();
			instance.SetPattern(pattern);
			return instance.Format(number);
		}
		
		/// <summary> 
		/// 
		/// Method to format number for the instance.
		/// 
		/// </summary>
		/// <param name="number">long value to be formatted.
		/// </param>
		/// <returns> formatted value as string.
		/// </returns>
		public static String Format(long number, String pattern)
		{
			
			SpcfNumberFormat instance = SpcfFactory.Instance.CreateNumberFormat();
			instance.SetPattern(pattern);
			return instance.Format(number);
		}
		
		/// <summary> 
		/// 
		/// Method to return double value from a formatted string representation.
		/// 
		/// </summary>
		/// <param name="double">value representing a formatted string.
		/// </param>
		/// <returns> double value of the formatted string passed.
		/// 
		/// </returns>
		public static double ParseDouble(String text)
		{
			// Parsing uses a default formatter with no pattern set.
			SpcfNumberFormat instance = SpcfFactory.Instance.CreateNumberFormat();
			return instance.DoParseDouble(text);
		}
		
		/// <summary> 
		/// 
		/// Method to return long value from a formatted string representation.
		/// 
		/// </summary>
		/// <param name="long">value representing a formatted string.
		/// </param>
		/// <returns> long value of the formatted string passed.
		/// 
		/// </returns>
		public static long ParseLong(String text)
		{
			SpcfNumberFormat instance = SpcfFactory.Instance.CreateNumberFormat();
			return instance.DoParseLong(text);
		}
		
		public static SpcfNumberFormat CreateInstance()
		{
			return SpcfFactory.Instance.CreateNumberFormat();
		}

        public static SpcfNumberFormat CreateInstance(SpcfLocaleInfo localeInfo) {
            return SpcfFactory.Instance.CreateNumberFormat(localeInfo);
        }

        /// <summary>
        /// Returns a string, whose meaning is defined by the implementation.
        /// </summary>
        public abstract String SetPattern(String pattern);

        public abstract String Format(double number);

        public abstract String Format(long number);

        protected abstract double DoParseDouble(String text);

        protected abstract long DoParseLong(String text);
	}
}
