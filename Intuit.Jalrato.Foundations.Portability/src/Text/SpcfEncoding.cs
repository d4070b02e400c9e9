/*
 * Fixed set of named text encodings passed to the string utilities. The constructor is private, so
 * these eight static instances are the only ones created. The class does not override Equals, so
 * two encodings are equal only when they are the same instance. Each instance carries just its
 * name string.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
    
public class SpcfEncoding {
    public static readonly SpcfEncoding Utf8                            = new SpcfEncoding("Utf8");
    public static readonly SpcfEncoding Utf16BigEndianUnmarked          = new SpcfEncoding("Utf16BigEndianUnmarked");
    public static readonly SpcfEncoding Utf16LittleEndianUnmarked       = new SpcfEncoding("Utf16LittleEndianUnmarked");
    public static readonly SpcfEncoding Utf16BigEndianByteOrderMarked   = new SpcfEncoding("Utf16BigEndianByteOrderMarked");
    public static readonly SpcfEncoding Utf16LittleEndianByteOrderMarked= new SpcfEncoding("Utf16LittleEndianByteOrderMarked");
    public static readonly SpcfEncoding UsAscii                         = new SpcfEncoding("UsAscii");
    public static readonly SpcfEncoding Latin1                          = new SpcfEncoding("Latin1");
    public static readonly SpcfEncoding WindowsLatin1                   = new SpcfEncoding("WindowsLatin1");

    private string mEncoding;
    /// <summary>
    /// Private, so callers can only pick one of the predefined static instances.
    /// </summary>
    private SpcfEncoding(String encoding) {
        mEncoding = encoding;
    }
    /// <summary>
    /// Returns the name given at construction, such as "Utf8".
    /// </summary>
    public virtual string Encoding {
        get {
            return mEncoding;
        }
    }
}
}
