using System;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
  /// <summary>
  /// This abstract class provides methods to convert primitive 
  /// byte arrays to primitive data types (and vice versa) based on the BigEndian or LittleEndian byte ordering.
  /// </summary>
  public abstract class SpcfBitConverter
  {
    /// <summary>
    /// Gets reference to the BigEndian converter. 
    /// </summary>     
    public static readonly SpcfBitConverter BigEndianBitConverter = 
      SpcfFactory.Instance.CreateBitConverter(SpcfByteOrderEnum.BigEndian);

    /// <summary>
    /// Gets reference to the LittleEndian converter. 
    /// </summary>     
    public static readonly SpcfBitConverter LittleEndianBitConverter = 
      SpcfFactory.Instance.CreateBitConverter(SpcfByteOrderEnum.LittleEndian);

    /// <summary>
    /// Blank ctor.
    /// </summary>     
    public SpcfBitConverter()
    {
    }

    /// <summary>
    /// Creates an instance of the BitConverter for BigEndian conversion if byte order is BigEndian
    /// or for LittleEndian conversion if byte order is LittleEndian
    /// </summary>   
    /// <returns>A BitConverter</returns>
    public static SpcfBitConverter CreateInstance(SpcfByteOrderEnum byteOrder)
    {
      // Touching this class first runs its static field initializers, which also call the factory.
      // SpcfFactory.Instance must therefore be usable before any member here is reached. Each call
      // asks the factory again rather than handing back one of the shared static converters.
      return SpcfFactory.Instance.CreateBitConverter(byteOrder);
    }

    /// <summary>
    /// Converts the specified byte array into a boolean false if the value is 0 else true for 1.
    /// </summary>     
    /// <returns>A boolean</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract bool ToBoolean(byte[] buffer);

    /// <summary>
    /// Converts the specified byte array into a char.
    /// </summary>     
    /// <returns>A char</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract char ToChar(byte[] buffer);

    /// <summary>
    /// Converts the specified byte array into a double.
    /// </summary>     
    /// <returns>A double</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract double ToDouble(byte[] buffer);

    /// <summary>
    /// Converts the specified byte array into a float.
    /// </summary>     
    /// <returns>A float</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract float ToFloat(byte[] buffer);

    /// <summary>
    /// Converts the specified byte array into a Int32.
    /// </summary>     
    /// <returns>A Int32</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract Int32 ToInt(byte[] buffer);

    /// <summary>
    /// Converts the specified byte array into a long.
    /// </summary>     
    /// <returns>A long</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract long ToLong(byte[] buffer);

    /// <summary>
    /// Converts the specified byte array into a short.
    /// </summary>     
    /// <returns>A short</returns>
    /// <param name="buffer">buffer of bytes to convert</param> 
    public abstract Int16 ToShort(byte[] buffer);

    /// <summary>
    /// Converts the specified boolean into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="b">boolean to convert</param> 
    public abstract byte[] FromBoolean(bool b);

    /// <summary>
    /// Converts the specified char into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="c">char to convert</param> 
    public abstract byte[] FromChar(char c);

    /// <summary>
    /// Converts the specified double into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="d">double to convert</param> 
    public abstract byte[] FromDouble(double d);

    /// <summary>
    /// Converts the specified float into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="f">float to convert</param> 
    public abstract byte[] FromFloat(float f);

    /// <summary>
    /// Converts the specified Int32 into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="i">Int32 to convert</param> 
    public abstract byte[] FromInt(Int32 i);

    /// <summary>
    /// Converts the specified long into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="l">long to convert</param> 
    public abstract byte[] FromLong(long l);

    /// <summary>
    /// Converts the specified short into a array of bytes.
    /// </summary>     
    /// <returns>A byte[] value</returns>
    /// <param name="s">short to convert</param> 
    public abstract byte[] FromShort(Int16 s);

    /// <summary>
    /// The byte ordering of the converter. Immutable property.
    /// </summary>
    public abstract SpcfByteOrderEnum ByteOrder
    {
      // SpcfStream reports its own byte order from this value. An implementation must return the
      // order it was created for.
      get;
    }
  }
}
