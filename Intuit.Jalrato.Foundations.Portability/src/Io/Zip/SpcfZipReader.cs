namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
  /// <summary>
  /// ZipReader
  /// </summary>
  public abstract class SpcfZipReader : SpcfStream
  {
    /// <summary>
    /// Blank ctor.
    /// </summary>
    public SpcfZipReader()
    {
    }

    /// <summary>
    /// Create SpcfZip object.
    /// </summary>
    /// <param name="zipIn">SpcfStream where decompression is applied.</param>
    /// <returns>SpcfZipReader object instance.</returns>
    public static SpcfZipReader CreateInstance(SpcfStream zipIn)
    {
      // zipIn is the source the reader decompresses from.
      return SpcfFactory.Instance.CreateZipReader(zipIn);
    }
    
    /// <summary>
    /// Returns an int so that end of data, -1, stays distinct from every byte value.
    /// </summary>
    public virtual int Read()
    {
      byte[] b = new byte[1];
      
      // Any non-positive count, 0 included, is treated as end of data.
      if (Read(b, 0, 1) <= 0)
      {
        return - 1;
      }
      // The result lies in 0 to 255. Example: byte 0xC8 returns 200.
      return b[0] & 0xFF;
    }

    /// <summary>
    /// Returns the next SpcfZipEntry.
    ///
    /// <para>If the current entry hasn't been closed it automatically closes
    /// it before returning the next entry.</para>
    /// </summary>
    ///
    /// <exception cref="SpcfIllegalFormatException">
    /// If an error occurs reading from the stream.
    /// </exception>
    /// 
    /// <value> The next available SpcfZipEntry, or null if there are no more entries.</value> 
    public abstract SpcfZipEntry NextEntry { get; }

    /// <summary>
    /// Closes the current SpcfZipEntry saving to the underlying SpcfStream
    /// if necessary.
    /// </summary>
    /// 
    /// <exception cref="SpcfIOException">
    /// If an error occurs while closing the current entry.
    /// </exception>
    public abstract void CloseEntry();
    
    /// <summary>
    /// Returns the number of bytes readily available from the current entry.
    /// </summary>
    public abstract int Available();
    
    /// <summary>
    /// Reads up to the specified count of uncompressed bytes from the
    /// underlying SpcfZipFileInputStream, or if an entry isn't open,
    /// reads from the SpcfZip stream instead.  Suitable for use with 
    /// SpcfZipWriter.
    /// </summary> 
    /// 
    /// <returns>Returns the actual number of bytes read, or -1 at end of file.</returns> 
    /// 
    /// <exception cref="SpcfIOException">
    /// If an I/O error occurs reading from the file.
    /// </exception>
    public override abstract int Read(byte[] buf, int offset, int length);

    /// <summary>
    /// Skips specified no. of uncompressed bytes, or if an entry isn't open, 
    /// skips from the SpcfZip stream instead. 
    /// </summary>
    /// 
    /// <param name="n"> the number of bytes to skip.</param> 
    /// 
    /// <returns> number of bytes actually skipped.</returns> 
    /// 
    /// <exception cref="SpcfIOException">
    /// If an I/O error occurs reading from the file.
    /// </exception>
    public abstract long Skip(long n);
  }
}
