/*
 * Converts primitive values to and from byte arrays with the most significant byte first, by
 * reversing the host-order bytes that System.BitConverter produces or reads. Each From method
 * reverses the fresh array that GetBytes returns, in place. Each To method checks the buffer
 * against offset 0 and the value's size, then copies the leading bytes and reverses that copy
 * before decoding, so the caller's array is left untouched.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
	using System;
	using Intuit.Jalrato.Foundations.Portability;
	using Intuit.Jalrato.Foundations.Portability.Io;

	public class SpcfBigEndianBitConverter : SpcfBitConverter
	{
		public override SpcfByteOrderEnum ByteOrder
		{
			get
			{
				return SpcfByteOrderEnum.SPCF_BO_BIG_ENDIAN;
			}
		}

		/// <summary>
		/// A bool is a single byte, so there is no order to change and no reversal is done.
		/// </summary>
		public override byte[] FromBoolean(bool b)
		{
			return System.BitConverter.GetBytes(b);
		}

		public override byte[] FromChar(char c)
		{
			// On a little-endian host, FromChar('A') gets {0x41, 0x00} here and returns {0x00,
			// 0x41}.
			byte[] buffer = System.BitConverter.GetBytes(c);
			System.Array.Reverse(buffer);
			return buffer;
		}

		public override byte[] FromDouble(double d)
		{
			byte[] buffer = System.BitConverter.GetBytes(d);
			System.Array.Reverse(buffer);
			return buffer;
		}
  
		public override byte[] FromFloat(float f)
		{
			byte[] buffer = System.BitConverter.GetBytes(f);
			System.Array.Reverse(buffer);
			return buffer;
		}
  
		public override byte[] FromInt(int i)
		{
			// Example: FromInt(1) on a little-endian host gets {01, 00, 00, 00} here, which is
			// reversed to {00, 00, 00, 01}.
			byte[] buffer = System.BitConverter.GetBytes(i);
			System.Array.Reverse(buffer);
			return buffer;
		}

		public override byte[] FromLong(long l)
		{
			byte[] buffer = System.BitConverter.GetBytes(l);
			System.Array.Reverse(buffer);
			return buffer;
		}

		public override byte[] FromShort(short s)
		{
			byte[] buffer = System.BitConverter.GetBytes(s);
			System.Array.Reverse(buffer);
			return buffer;
		}

  
		public override bool ToBoolean(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, 1);
			// Only buffer[0] is read, and any nonzero byte gives true.
			return System.BitConverter.ToBoolean(buffer, 0);
		}

		public override char ToChar(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(char));
			// Working on a copy keeps Array.Reverse from changing the caller's buffer, and any
			// bytes past sizeof(char) are ignored.
			byte[] temp = new byte[sizeof(char)];
			System.Array.Copy(buffer, 0, temp, 0, sizeof(char));
			System.Array.Reverse(temp);
			return System.BitConverter.ToChar(temp, 0);
		}

		public override double ToDouble(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(double));
			byte[] temp = new byte[sizeof(double)];
			System.Array.Copy(buffer, 0, temp, 0, sizeof(double));
			System.Array.Reverse(temp);
			return System.BitConverter.ToDouble(temp, 0);
		}

		public override float ToFloat(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(float));
			byte[] temp = new byte[sizeof(float)];
			System.Array.Copy(buffer, 0, temp, 0, sizeof(float));
			System.Array.Reverse(temp);
			return System.BitConverter.ToSingle(temp, 0);
		}

		public override int ToInt(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(int));
			byte[] temp = new byte[sizeof(int)];
			System.Array.Copy(buffer, 0, temp, 0, sizeof(int));
			System.Array.Reverse(temp);
			return System.BitConverter.ToInt32(temp, 0);
		}

		public override long ToLong(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(long));
			byte[] temp = new byte[sizeof(long)];
			System.Array.Copy(buffer, 0, temp, 0, sizeof(long));
			// Example: {00, 00, 00, 00, 00, 00, 00, 02} becomes {02, 00, 00, 00, 00, 00, 00, 00}
			// and decodes as 2 on a little-endian host.
			System.Array.Reverse(temp);
			return System.BitConverter.ToInt64(temp, 0);
		}

		public override short ToShort(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(short));
			byte[] temp = new byte[sizeof(short)];
			System.Array.Copy(buffer, 0, temp, 0, sizeof(short));
			System.Array.Reverse(temp);
			return System.BitConverter.ToInt16(temp, 0);
		}
	}
}
