using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Text;
using System.Web;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Net
{
    /// <summary>
    /// <para>Provides an implementation for a URLDecoder.</para>  
    /// </summary>
    public class SpcfURLDecoderImpl : SpcfURLDecoder
    {
        /// <summary>
        /// Only UTF-8 is accepted. The encoding check runs before the null check, so null text with
        /// another encoding still throws.
        /// </summary>
        protected override string DoDecode(string encodedText,
                                        SpcfEncoding encoding)
        {
            // Platform Specific does not support Encoding that are 
            // not UTF-8, so if the encoding is not UTF-8 it's an exception                                     
            if (encoding != SpcfEncoding.Utf8)
            {
                throw new SpcfUnsupportedEncodingException();
            }

            if (encodedText != null)
            {
                // '+' decodes to a space, and %XX sequences are read as UTF-8 bytes.
                return HttpUtility.UrlDecode(encodedText, 
                                    System.Text.Encoding.UTF8);
            }
            else
            {
                return null;
            }
        }
    }
}
