using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Net
{

	// Decodes a string from x-www-form-urlencoded format; the twin of SpcfURLEncoder.
    public abstract class SpcfURLDecoder
	{
		/// <summary>
		/// The decoder comes from the factory once, and every decoding call goes through it.
		/// </summary>
		private static SpcfURLDecoder sInstance = SpcfFactory.Instance.CreateURLDecoder();

		// Translates the "application/x-www-form-urlencoded" string argument back into plain text.
		protected abstract String DoDecode(String encodedText, SpcfEncoding encoding);

		public static String Decode(String encodedText)
		{
			// When no encoding is given, UTF-8 is used.
			return Decode(encodedText, SpcfEncoding.Utf8);
		}

		public static String Decode(String encodedText, SpcfEncoding encoding)
		{
			return sInstance.DoDecode(encodedText, encoding);
		}
	}

}
