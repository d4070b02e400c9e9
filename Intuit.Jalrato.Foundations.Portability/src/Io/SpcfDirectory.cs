namespace Intuit.Jalrato.Foundations.Portability.Io
{

/// <summary>
/// A directory addressed by a path string. Instances come from the factory; the static helpers
/// build a new wrapper on each call.
/// </summary>
public abstract class SpcfDirectory : SpcfFileSystemEntry
{
    public static SpcfDirectory CreateInstance(string path)
    {
        return SpcfFactory.Instance.CreateDirectory(path);
    }

    /// <summary>
    /// True only when the path names an existing directory; a file at the path gives false.
    /// </summary>
    public static bool Exists(string path)
    {
        return CreateInstance(path).Exists();
    }

    public static SpcfFileSystemEntry[] ListEntries(string path)
    {
        return CreateInstance(path).ListEntries();
    }

    /// <summary>
    /// The files and directories directly inside this directory, as SpcfFile and SpcfDirectory
    /// entries.
    /// </summary>
    public abstract SpcfFileSystemEntry[] ListEntries();
}

}
