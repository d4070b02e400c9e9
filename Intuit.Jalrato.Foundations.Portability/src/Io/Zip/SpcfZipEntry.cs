using System;

using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
  /// <summary>
  /// ZipEntry
  /// </summary>
  public abstract class SpcfZipEntry
  {
    /// <summary>
    /// Blank ctor.
    /// </summary>
    public SpcfZipEntry()
    {
    }

    /// <summary>
    /// Create SpcfZipEntry object.
    /// </summary>
    /// <param name="zipEntryName">Name for the entry.</param>
    /// <returns>SpcfZipEntry object instance.</returns>
    public static SpcfZipEntry CreateInstance(string zipEntryName)
    {
      // The name goes to the factory unchanged. Any checking, and how IsDirectory decides, happens
      // in the implementation.
      return SpcfFactory.Instance.CreateZipEntry(zipEntryName);
    }
    
    /// <summary>
    /// Returns <code>true</code> if this entry is a directory. 
    /// </summary>
    /// <returns><code>true</code> if this entry is a directory</returns>
    public abstract bool IsDirectory();

    /// <summary>
    /// Returns the name of the entry.
    /// </summary>
    /// <returns>The name of the entry.</returns>
    public abstract string Name { get; }
    
    /// <value> Time stamp of the entry in a SpcfCalendar object.</value>
    public abstract SpcfCalendar Time { get; set; }
    
    /// <value> Size of the entry in bytes.</value>
    public abstract long Size { get; set; }
    
    /// <value> Compressed size of the entry in bytes.</value>
    public abstract long CompressedSize { get; set; }

    /// <value> Gets the value of the crc if set.</value>
    public abstract long Crc { get; set; }

    /// <value> Returns the compression method or -1 if not set.
    /// </value>
    public abstract SpcfCompressionMethod CompressionMethod { get; set; }

    /// <value> Byte array of the zip entry comment or null if not set.</value>
    public abstract string Comment { get; set; }
  }
}
