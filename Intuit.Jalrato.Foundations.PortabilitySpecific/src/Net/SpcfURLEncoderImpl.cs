using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Text;
using System.Web;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Net
{
    /// <summary>
    /// <para>Provides UTF-8 encoding for a URL.</para>  
    /// </summary>
    public class SpcfURLEncoderImpl : SpcfURLEncoder
    {
        /// <summary>
        /// Only UTF-8 is accepted. The encoding check runs before the null check, so null text with
        /// another encoding throws, and null with UTF-8 gives null.
        /// </summary>
        protected override string DoEncode(string text,
                                        SpcfEncoding encoding)
        {
            // Platform Specific does not support Encoding that are 
            // not UTF-8, so if the encoding is not UTF-8 it's an exception                                     
            if (encoding != SpcfEncoding.Utf8)
            {
                throw new SpcfUnsupportedEncodingException();
            }

            if (text != null)
            {
                // Spaces become '+' and hex is lowercase, e.g. "a é" gives "a+%c3%a9".
                return HttpUtility.UrlEncode(text, System.Text.Encoding.UTF8);
            }
            else
            {
                return null;
            }
        }
    }
}
