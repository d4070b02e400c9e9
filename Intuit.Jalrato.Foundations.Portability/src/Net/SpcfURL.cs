/*
 * Abstract read-only view of a URL's parts. Instances come from SpcfFactory, built from a full
 * spec string or from protocol, host, optional port and file. Parsing and accessor values are left
 * entirely to the factory's implementation.
 */
namespace Intuit.Jalrato.Foundations.Portability.Net
{

public abstract class SpcfURL
{
    public static SpcfURL CreateInstance(string spec)
    {
        return SpcfFactory.Instance.CreateURL(spec);
    }

    public static SpcfURL CreateInstance(string protocol, string host, string file)
    {

        return SpcfFactory.Instance.CreateURL(protocol, host, file);
    }

    public static SpcfURL CreateInstance(string protocol, string host, int port, string file)
    {

        return SpcfFactory.Instance.CreateURL(protocol, host, port, file);
    }

    public abstract string Query
    {
        get;
    }
    public abstract string Path
    {
        get;
    }
    public abstract string UserInfo
    {
        get;
    }
    public abstract string Authority
    {
        get;
    }
    /// <summary>
    /// Port and DefaultPort are separate members, so callers can tell an explicit port from the
    /// protocol's default.
    /// </summary>
    public abstract int Port
    {
        get;
    }
    public abstract int DefaultPort
    {
        get;
    }
    public abstract string Protocol
    {
        get;
    }
    public abstract string Host
    {
        get;
    }
    public abstract string File
    {
        get;
    }
    public abstract string Ref
    {
        get;
    }
}
}
