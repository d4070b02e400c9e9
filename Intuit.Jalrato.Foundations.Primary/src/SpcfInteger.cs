using System.Globalization;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Primary
{
    /// <summary>
    /// Conversions of whole numbers.
    /// </summary>
    public static class SpcfInteger
    {
        /// <summary>
        /// Parses a decimal integer such as "-12"; null or any other text throws
        /// SpcfNumberFormatException.
        /// </summary>
        public static int ParseInt(string value)
        {
            int result;
            if (value == null || !int.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result))
            {
                throw new SpcfNumberFormatException("Not an integer: \"" + value + "\"");
            }
            return result;
        }
    }
}
