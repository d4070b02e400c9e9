using System;

using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
  /// <summary>
  /// SpcfStream is a stream portability class providing the functionality expected
  /// from a byte stream, shared between .NET and JAVA implementations of the
  /// portability module.
  /// 
  /// This class defines the basic raw data access function that all bytestreams support - that is,
  /// support for reading bytes, writing bytes, accessing the current location of the stream and
  /// closing the stream.
  /// 
  /// The stream class includes a number of convenience methods that layer atop the raw byte access methods
  /// to provide support for various datatypes, using the byte order of the stream.
  /// </summary>
  public abstract class SpcfStream
  {
    /// <summary>
    /// Every stream starts big-endian until ByteOrder is set. The two converters are shared
    /// statics, so switching order swaps this stream's reference and leaves other streams
    /// untouched.
    /// </summary>
    protected SpcfBitConverter mBitConverter = SpcfBitConverter.BigEndianBitConverter;

    public SpcfStream()
    {
    }

    /// <summary>
    /// Reads a single Boolean from the InputStream. 
    /// </summary>
    /// <returns>The Boolean.</returns>
    public virtual bool ReadBoolean()
    {
      // ReadBytes returns an empty array at the end of data. The length check turns that into
      // SpcfEofException instead of handing the converter too few bytes.
      byte[] bytes = ReadBytes(1);
      if (bytes.Length < 1) 
        throw new SpcfEofException();

      return mBitConverter.ToBoolean(bytes);
    }
    
    /// <summary>Reads a defined number of bytes. The bytes are 
    /// copied into a byte buffer and returned.
    /// <para>
    /// The length of the returned buffer depends on 
    /// the returned value of the Read() call. If nothing was read,
    /// an empty buffer is returned.
    /// </para>
    /// <para>
    /// If the actual contents are smaller, then a buffer 
    /// is created and the actual bytes are copied. Otherwise, the same
    /// buffer is returned.</para>
    /// </summary>
    /// 
    /// <param name="count">Int32 specifying the number of bytes of data
    /// to be read from this intput stream.</param>
    /// 
    /// <returns>A buffer of n bytes.</returns> 
    public virtual byte[] ReadBytes(int count)
    {
      // count is validated before the buffer is allocated.
      SpcfParamValidator.CheckIsPositive(count, "Count");

      byte[] buff = new byte[count];

      // Only one Read call is made, so the result holds whatever that call delivered. Callers
      // needing exactly count bytes must check the length, as the typed readers below do.
      int bytesRead = Read(buff, 0, count);
      if (bytesRead <= 0)
        return new byte[0];
      // A full read returns the allocated buffer itself with no copy. Example: count 8 with 5
      // bytes read yields a 5-byte copy from Resize.
      if (bytesRead >= count)
        return buff;

      return SpcfArraysUtil.Resize(buff, bytesRead);
    }
    
    /// <summary>
    /// Reads a single endianed Char from the InputStream. 
    /// </summary>
    /// <returns>The character.</returns>
    public virtual char ReadChar()
    {
      // Each typed reader requests exactly its width: 2 for char and short, 4 for int and float, 8
      // for long and double.
      byte[] data = ReadBytes(2);
      if (data.Length < 2) 
        throw new SpcfEofException();

      return mBitConverter.ToChar(data);
    }

    /// <summary>
    /// Reads a single endianed Double from the InputStream. 
    /// </summary>
    /// <returns>The double.</returns>
    public virtual Double ReadDouble()
    {
      byte[] data = ReadBytes(8);
      if (data.Length < 8)
        throw new SpcfEofException();

      return mBitConverter.ToDouble(data);
    }

    /// <summary>
    /// Reads a single endianed Float from the InputStream. 
    /// </summary>
    /// <returns>The float.</returns>
    public virtual float ReadFloat()
    {
      byte[] data = ReadBytes(4);

      if (data.Length < 4) 
        throw new SpcfEofException();

      return mBitConverter.ToFloat(data);
    }
    
    /// <summary>
    /// Reads a single endianed Int32 from the InputStream. 
    /// </summary>
    /// <returns>The Int32.</returns>
    public virtual Int32 ReadInt()
    {
      byte[] data = ReadBytes(4);

      if (data.Length < 4) 
        throw new SpcfEofException();

      // Example: bytes 00 00 01 00 give 256 in big-endian order and 65536 in little-endian order.
      return mBitConverter.ToInt(data);
    }
    
    /// <summary>
    /// Reads a single endianed long from the InputStream. 
    /// </summary>
    /// <returns>The long.</returns>
    public virtual long ReadLong()
    {
      byte[] data = ReadBytes(8);

      if (data.Length < 8)
        throw new SpcfEofException();

      return mBitConverter.ToLong(data);
    }
    
    /// <summary>
    /// Reads a single endianed short from the InputStream. 
    /// </summary>
    /// <returns>The short.</returns>
    public virtual Int16 ReadShort()
    {
      byte[] data = ReadBytes(2);

      if (data.Length < 2) 
        throw new SpcfEofException();

      return mBitConverter.ToShort(data);
    }

    /// <summary>
    /// Writes a single boolean to the OutputStream. 
    /// </summary>
    /// <param name="b">boolean to be written</param>
    public virtual void Write(bool b)
    {
      // The count here fixes the width written. It relies on the converter returning at least that
      // many bytes.
      Write(mBitConverter.FromBoolean(b), 0, 1);
    }
   
    /// <summary>Write bytes starting at the 0th position of buffer to current output stream.
    /// </summary>
    /// <param name="buffer">array of bytes to be written.
    /// </param>
    public virtual void Write(byte[] buffer)
    {
      // A null buffer becomes a count of 0. What the three-argument Write does with a null buffer
      // is up to the implementation.
      Write(buffer, 0, (buffer != null ? buffer.Length : 0));
    }
    
    /// <summary>
    /// Writes a single char to the OutputStream. 
    /// </summary>
    /// <param name="c">char to be written</param>
    public virtual void Write(char c)
    {
      Write(mBitConverter.FromChar(c), 0, 2);
    }

    /// <summary>
    /// Writes a single Int32 to the OutputStream. 
    /// </summary>
    /// <param name="i">Int32 to be written</param>
    public virtual void Write(Int32 i)
    {
      // Example: 256 is written as 00 00 01 00 in big-endian order.
      Write(mBitConverter.FromInt(i), 0, 4);
    }
    
    /// <summary>
    /// Writes a single double to the OutputStream. 
    /// </summary>
    /// <param name="d">double to be written</param>
    public virtual void Write(double d)
    {
      Write(mBitConverter.FromDouble(d), 0, 8);
    }

    /// <summary>
    /// Writes a single float to the OutputStream. 
    /// </summary>
    /// <param name="f">float to be written</param>
    public virtual void Write(float f)
    {
      Write(mBitConverter.FromFloat(f), 0, 4);
    }
    
    public virtual void Write(long l)
    {
      // Longs take 8 bytes, matching the 8 that ReadLong requires.
      Write(mBitConverter.FromLong(l), 0, 8);
    }

    public virtual void Write(short s)
    {
      // Shorts take 2 bytes, matching the 2 that ReadShort requires.
      Write(mBitConverter.FromShort(s), 0, 2);
    }

    public virtual SpcfByteOrderEnum ByteOrder
    {
      get
      {
        // The byte order is read from the current converter, so it changes when ByteOrder is set.
        return mBitConverter.ByteOrder;
      }
      set
      {
        // Any value other than LittleEndian selects big-endian.
        if (value == SpcfByteOrderEnum.LittleEndian) 
        {
          mBitConverter = SpcfBitConverter.LittleEndianBitConverter;
        }
        else 
        {
          mBitConverter = SpcfBitConverter.BigEndianBitConverter;
        }
      }
    }
    /// <summary>
    /// Returns the boolean, if true, data can be read from the stream.
    /// </summary>
    public abstract bool CanRead();

    /// <summary>
    /// Returns the boolean, if true, data can be written to the stream.
    /// </summary>
    public abstract bool CanWrite();

    /// <summary>
    /// Returns the boolean, if true, stream can seek to various positions
    /// else seek will be unsupported.
    /// </summary>
    public abstract bool CanSeek();
    
    /// <summary>
    /// Closes the stream.
    /// </summary>
    public abstract void Close();
    
    public abstract long Length { get; }
    
    public abstract long Position { get; }

    /// <summary>
    /// Returns the next byte of the stream without consuming it.
    /// </summary>
    /// <returns>The next byte of data.</returns>
    public abstract byte PeekByte();

    /// <summary>
    /// Reads up to specified bytes of data from the input stream into an array
    /// of bytes.  An attempt is made to read as many as <code>count</code>
    /// bytes, but a smaller number may be read if fewer are available. The
    /// actual number of bytes read is returned.
    /// </summary>
    /// <param name="buffer">Buffer into which data is to be read.</param>
    /// <param name="offset">The system offset at which to start storing bytes.</param>
    /// <param name="count">The maximum number of bytes to read.</param>  
    public abstract Int32 Read(byte[] buffer, Int32 offset, Int32 count);

    /// <summary>
    /// Reads a single byte from the InputStream.
    /// </summary>
    /// <returns>The next byte of data.</returns>
    public abstract byte ReadByte();

    /// <summary>
    /// Move the origin of the stream at the specified position.
    /// </summary>
    /// <param name="position">
    /// Integer containing the stream position you wish to move to.
    /// </param>
    /// <param name="origin">SpcfSeekOriginEnum specifying the origin of the seek operation.</param>
    /// <returns> Returns an integer with the resultant position within the stream after seeking.</returns> 
    public abstract long Seek(long position, SpcfSeekOriginEnum origin);

    /// <summary>
    /// Writes a single byte to the output stream.
    /// </summary>
    /// <param name="b">byte to write.</param>
    public abstract void Write(byte b);
    
    /// <summary>
    /// Writes specified bytes of data to the output stream.
    /// </summary>
    /// <param name="buffer">Bytes containing the data to write to the
    /// output stream.
    /// </param>
    /// 
    /// <param name="offset">offset of the first byte to write</param>
    /// <param name="count">count</param>
    public abstract void Write(byte[] buffer, Int32 offset, Int32 count);

    /// <summary>
    /// Flushes the stream.
    /// </summary>
    public abstract void Flush();
  }
}
