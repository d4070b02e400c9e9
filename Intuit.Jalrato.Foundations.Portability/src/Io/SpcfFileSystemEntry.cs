/*
 * Abstract file or directory entry addressed by a path string. Subclasses provide Path and the
 * file operations, such as copy, delete, move and existence checks. Name, ParentPath, ParentName
 * and ParentDirectory are all derived here by trimming trailing separators from Path and splitting
 * at the last SpcfSystem.FileSeparator.
 */
namespace Intuit.Jalrato.Foundations.Portability.Io
{

public abstract class SpcfFileSystemEntry
{
    public abstract bool Copy(string targetPath);
    public abstract bool Delete();
    public abstract bool Exists();
    /// <summary>
    /// Static check by path, delegating to SpcfDirectory.Exists. The static IsFile delegates to
    /// SpcfFile.Exists.
    /// </summary>
    public static bool IsDirectory(string path)
    {
        return SpcfDirectory.Exists(path);
    }
    public static bool IsFile(string path)
    {
        return SpcfFile.Exists(path);
    }
    public abstract bool IsDirectory();
    public abstract bool IsFile();
    public abstract bool Move(string newPath);
    /// <summary>
    /// Drops trailing separators, then keeps the text after the last one. With "/": "a/b/c//"
    /// becomes "a/b/c" and then "c". A path with no separator is returned whole, and "/" alone
    /// becomes "".
    /// </summary>
    public virtual string Name
    {
        get
        {
            string _fileSep = SpcfSystem.FileSeparator;
            string _path = Path;
            while (_path.EndsWith(_fileSep))
            {
                _path = _path.Substring(0, _path.Length-1);
            }
            int _lastIndex = _path.LastIndexOf(_fileSep);
            if (_lastIndex >= 0)
                _path = _path.Substring(_lastIndex + 1);
            return _path;
        }
    }
    /// <summary>
    /// Builds a directory from ParentPath, which may be null when Path has no separator.
    /// </summary>
    public virtual SpcfDirectory ParentDirectory
    {
        get
        {
            return SpcfDirectory.CreateInstance(ParentPath);
        }
    }
    public virtual string ParentName
    {
        get
        {
            return ParentDirectory.Name;
        }
    }
    /// <summary>
    /// Same trimming as Name, then keeps the text before the last separator. With "/": "a/b/c/"
    /// gives "a/b", "/c" gives "", and "c" gives null.
    /// </summary>
    public virtual string ParentPath
    {
        get
        {
            string _fileSep = SpcfSystem.FileSeparator;
            string _path = Path;
            while (_path.EndsWith(_fileSep))
            {
                _path = _path.Substring(0, _path.Length-1);
            }
            int _lastIndex = _path.LastIndexOf(_fileSep);
            return (_lastIndex < 0) ? null : _path.Substring(0, _lastIndex);
        }
    }
    public abstract string Path { get; }
}

}
