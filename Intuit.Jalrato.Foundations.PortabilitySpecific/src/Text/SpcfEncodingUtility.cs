using System;
using System.Text;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
    /// <summary>
    /// <para>Utility class for mapping SpcfEncoding objects to 
    /// platform-specific encodings.</para>
    /// </summary>
    public class SpcfEncodingUtility
    {
        /// <summary>
        /// <para>Takes the name of a platform neutral encoding schema
        /// and returns the associated platform specific <c>Encoding</c>.</para>
        /// </summary>
        /// <returns>
        /// <para>The platform specific <c>Encoding</c> associated with the
        /// platform neutral encoding schema, or null if there is none.
        /// </para>
        /// </returns>
        /// <param name="portableEncodingName">
        /// <para>
        /// A platform neutral encoding schema.
        /// </para>
        /// </param>
        public static Encoding GetEncoding(string portableEncodingName)
        {
            // Unknown names give null. A null name throws NullReferenceException at the first
            // CompareTo. CompareTo is case-sensitive, so the name must match the portable constant
            // exactly.
            Encoding tmpEncoding = null;

            if (portableEncodingName.CompareTo(SpcfEncoding.Utf8.Encoding) == 0)
            {
                // Writes no byte order mark and does not throw on invalid bytes; they are replaced
                // instead.
                tmpEncoding = new UTF8Encoding(false, false);
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.Utf16BigEndianUnmarked.Encoding) == 0)
            {
                // The arguments are (bigEndian, byteOrderMark), and the four UTF-16 branches cover
                // each combination.
                tmpEncoding = new UnicodeEncoding(true, false);
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.Utf16BigEndianByteOrderMarked.Encoding) == 0)
            {
                tmpEncoding = new UnicodeEncoding(true, true);
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.Utf16LittleEndianUnmarked.Encoding) == 0)
            {
                tmpEncoding = new UnicodeEncoding(false, false);
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.Utf16LittleEndianByteOrderMarked.Encoding) == 0)
            {
                tmpEncoding = new UnicodeEncoding(false, true);
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.UsAscii.Encoding) == 0)
            {
                // Characters above 0x7F become '?'.
                tmpEncoding = Encoding.ASCII;
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.WindowsLatin1.Encoding) == 0)
            {
                // Code page 1252 is Windows Latin-1, which differs from ISO-8859-1 in the range
                // 0x80 to 0x9F.
                tmpEncoding = Encoding.GetEncoding(1252);
            }
            else if (portableEncodingName.CompareTo(
                SpcfEncoding.Latin1.Encoding) == 0)
            {
                tmpEncoding = Encoding.GetEncoding("ISO-8859-1");
            }
            return tmpEncoding;
        }
    }
}
