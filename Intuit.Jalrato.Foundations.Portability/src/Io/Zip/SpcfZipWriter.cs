using System;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
  /// <summary>
  /// ZipWriter
  /// </summary>
  public abstract class SpcfZipWriter : SpcfStream
  {
    /// <summary>
    /// Blank ctor.
    /// </summary>
    public SpcfZipWriter()
    {
    }

    /// <summary>
    /// Create SpcfZip object.
    /// </summary>
    /// <param name="zipOut">SpcfStream where compression is applied.</param>
    /// <returns>SpcfZipWriter object instance.</returns>
    public static SpcfZipWriter CreateInstance(SpcfStream zipOut)
    {
      // zipOut is the destination the writer compresses into.
      return SpcfFactory.Instance.CreateZipWriter(zipOut);
    }

    /// <summary>
    /// Starts a new SpcfZipEntry. It automatically closes the previous
    /// entry if present.
    /// 
    /// <para>All entry set methods must be called before this method or an
    /// exception is thrown.</para>
    ///
    /// <para>Automatically sets the data compression method if not explicitly set
    /// with setMethod.</para>
    /// </summary>
    /// 
    /// <param name="zipEntry">SpcfZipEntry.</param>
    /// <exception cref="SpcfIllegalStateException">
    /// if entry compression method isn't supported.
    /// </exception>
    public abstract void PutNextEntry(SpcfZipEntry zipEntry);
    
    /// <summary>
    /// Closes the current SpcfZipEntry, if any. 
    /// 
    /// <para>if no entry is active an exception is thrown.</para>
    /// </summary>
    public abstract void CloseEntry();
    
    /// <summary>
    /// Writes the array of bytes to the current SpcfZipEntry
    /// </summary>
    ///
    /// <param name="buf"> source buffer.</param>
    /// <param name="offset"> start index in the buffer.  Must be nonnegative.</param>
    /// <param name="length"> byte count to take from the buffer.</param>
    public override abstract void Write(byte[] buf, Int32 offset, Int32 length);
    
    /// <summary>
    /// Finishes writing the contents of the SpcfZip output stream without
    /// closing the underlying SpcfStream.  Use this method when applying multiple
    /// filters in succession to the same output stream.
    /// </summary>
    public abstract void Finish();
    
    /// <summary>
    /// Close is redeclared abstract so each implementation must supply it. Finish is the variant
    /// that leaves zipOut open.
    /// </summary>
    public override abstract void Close();

    /// <value> Comment String container. Comment lenght must be 0xffff bytes
    /// or less.
    /// </value>
    /// 
    /// <exception cref="ArgumentOutOfRangeException">
    /// if length of string is greather than 0xffff bytes.
    /// </exception>
    public abstract string Comment { set; }

    /// <value> Sets default compression method.
    /// </value>
    public abstract SpcfCompressionMethod DefaultCompressionMethod { set; }

    /// <summary>
    /// No range is enforced here. Which levels are accepted is up to the implementation.
    /// </summary>
    public abstract int DefaultCompressionLevel { set; }

  }
}
