using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Net
{

	// Translates a string into x-www-form-urlencoded format.  
    public abstract class SpcfURLEncoder
	{
		/// <summary>
		/// The encoder comes from the factory once, and every encoding call goes through it.
		/// </summary>
		private static SpcfURLEncoder sInstance = SpcfFactory.Instance.CreateURLEncoder();

		// Translates the string argument into "application/x-www-form-urlencoded" format.
		protected abstract String DoEncode(String text, SpcfEncoding encoding);

		public static String Encode(String text)
		{
			// When no encoding is given, UTF-8 is used.
			return Encode(text, SpcfEncoding.Utf8);
		}

		public static String Encode(String text, SpcfEncoding encoding)
		{
			return sInstance.DoEncode(text, encoding);
		}
	}

}
