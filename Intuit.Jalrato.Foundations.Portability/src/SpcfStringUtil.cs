/*
 * Static string helpers. Most of them forward to one platform-specific implementation obtained
 * from SpcfFactory in the static constructor. Each public method calls the matching protected Do
 * method on that shared instance, filling in defaults where overloads omit arguments: a null
 * encoding, an escapeMetaCharacters value of false, and a split limit of 0. CompareStrings is the
 * exception and is computed here directly.
 */
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability
{
    
public abstract class SpcfStringUtil
{
    /// <summary>
    /// Single implementation shared by every static call. It is created once when the type is first
    /// used.
    /// </summary>
    private static SpcfStringUtil sStringUtil;
    
    /// <summary>
    /// Runs before any static member is used, so sStringUtil is set before the first delegation.
    /// </summary>
    static SpcfStringUtil()
    {
        sStringUtil = SpcfFactory.Instance.CreateStringUtil();
    }
       
    protected abstract int DoCompareStringsIgnoreCase(string strA, string strB);
    protected abstract byte[] DoGetBytes(string s, SpcfEncoding encoding);
    protected abstract void DoGetChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin);
    protected abstract string DoGetReplaceAll(string s, string regex, string replacement, bool escapeMetaCharacters);
    protected abstract string DoGetReplaceFirst(string s, string regex, string replacement, bool escapeMetaCharacters);
    protected abstract string DoToUpperCase(string s, SpcfLocaleInfo locale);
    protected abstract string DoToLowerCase(string s, SpcfLocaleInfo locale);
    protected abstract string[] DoSplit(string s, string regex, int limit, bool escapeMetaCharacters);

    /// <summary>
    /// Both arguments are passed to SpcfParamValidator.CheckIsNotNull, then compared by UTF-16 code
    /// unit with no culture rules. Example: "B" sorts before "a" because 0x42 is less than 0x61.
    /// </summary>
    public static int CompareStrings(string strA, string strB)
    {
        SpcfParamValidator.CheckIsNotNull(strA, "strA");
        SpcfParamValidator.CheckIsNotNull(strB, "strB");

        return string.CompareOrdinal(strA, strB);
    }
	
    public static int CompareStringsIgnoreCase(string strA, string strB)
    {
        return sStringUtil.DoCompareStringsIgnoreCase(strA, strB);
    }
    
    /// <summary>
    /// Passes a null encoding, which leaves the choice of encoding to the implementation.
    /// </summary>
    public static byte[] GetBytes(string s)
    {
        return sStringUtil.DoGetBytes(s, null);
    }

    public static byte[] GetBytes(string s, SpcfEncoding encoding)
    {
        return sStringUtil.DoGetBytes(s, encoding);
    }

    public static void GetChars(string s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
    {
        sStringUtil.DoGetChars(s, srcBegin, srcEnd, dst, dstBegin);
    }
    
    /// <summary>
    /// The short overloads pass escapeMetaCharacters as false.
    /// </summary>
    public static string GetReplaceAll(string s, string regex, string replacement)
    {
        return sStringUtil.DoGetReplaceAll(s, regex, replacement, false);
    }

    public static string GetReplaceAll(string s, string regex, string replacement, bool escapeMetaCharacters)
    {
        return sStringUtil.DoGetReplaceAll(s, regex, replacement, escapeMetaCharacters);
    }
    public static string GetReplaceFirst(string s, string regex, string replacement)
    {
        return sStringUtil.DoGetReplaceFirst(s, regex, replacement, false);
    }

    public static string GetReplaceFirst(string s, string regex, string replacement, bool escapeMetaCharacters)
    {
        return sStringUtil.DoGetReplaceFirst(s, regex, replacement, escapeMetaCharacters);
    }
    
    public static string ToUpperCase(string s, SpcfLocaleInfo locale)
    {
        return sStringUtil.DoToUpperCase(s, locale);
    }
    
    public static string ToLowerCase(string s, SpcfLocaleInfo locale)
    {
        return sStringUtil.DoToLowerCase(s, locale);
    }
    
    /// <summary>
    /// Overloads without a limit pass 0, and those without escapeMetaCharacters pass false.
    /// </summary>
    public static string[] Split(string s, string regex)
    {
        return sStringUtil.DoSplit(s, regex, 0, false);
    }

    public static string[] Split(string s, string regex, bool escapeMetaCharacters)
    {
        return sStringUtil.DoSplit(s, regex, 0, escapeMetaCharacters);
    }

    public static string[] Split(string s, string regex, int limit)
    {
        return sStringUtil.DoSplit(s, regex, limit, false);
    }

    public static string[] Split(string s, string regex, int limit, bool escapeMetaCharacters)
    {
        return sStringUtil.DoSplit(s, regex, limit, escapeMetaCharacters);
    }

}
}
