/*
 * Converts primitive values to and from byte arrays in the order System.BitConverter uses on the
 * host, with no byte reversal. The From methods return what GetBytes gives unchanged. The To
 * methods check the buffer against offset 0 and the value's size, then decode straight from the
 * caller's array, ignoring any bytes beyond that size.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
	using System;
	using Intuit.Jalrato.Foundations.Portability;
	using Intuit.Jalrato.Foundations.Portability.Io;

	public class SpcfLittleEndianBitConverter : SpcfBitConverter
	{
		public override SpcfByteOrderEnum ByteOrder
		{
			get
			{
				return SpcfByteOrderEnum.SPCF_BO_LITTLE_ENDIAN;
			}
		}

		public override byte[] FromBoolean(bool b)
		{
			return System.BitConverter.GetBytes(b);
		}

		public override byte[] FromChar(char c)
		{
			return System.BitConverter.GetBytes(c);
		}

		public override byte[] FromDouble(double d)
		{
			return System.BitConverter.GetBytes(d);
		}

		public override byte[] FromFloat(float f)
		{
			return System.BitConverter.GetBytes(f);
		}

		public override byte[] FromInt(int i)
		{
			// Example: FromInt(1) on a little-endian host returns {01, 00, 00, 00}, least
			// significant byte first.
			return System.BitConverter.GetBytes(i);
		}

		public override byte[] FromLong(long l)
		{
			return System.BitConverter.GetBytes(l);
		}

		public override byte[] FromShort(short s)
		{
			return System.BitConverter.GetBytes(s);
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
			// No copy is needed because nothing reverses the array, and only the first two bytes
			// are read.
			return System.BitConverter.ToChar(buffer, 0);
		}

		public override double ToDouble(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(double));
			return System.BitConverter.ToDouble(buffer, 0);
		}

		public override float ToFloat(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(float));
			return System.BitConverter.ToSingle(buffer, 0);
		}

		public override int ToInt(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(int));
			return System.BitConverter.ToInt32(buffer, 0);
		}

		public override long ToLong(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(long));
			// Example: {02, 00, 00, 00, 00, 00, 00, 00} decodes as 2 on a little-endian host.
			return System.BitConverter.ToInt64(buffer, 0);
		}

		public override short ToShort(byte[] buffer)
		{
			SpcfParamValidator.CheckArrayParams(buffer, 0, sizeof(short));
			return System.BitConverter.ToInt16(buffer, 0);
		}
	}
}
