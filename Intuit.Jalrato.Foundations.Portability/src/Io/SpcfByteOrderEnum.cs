using System;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Enum representation of ByteOrder types. It is up to the channel implementations if they wish to support change the byte order.
	/// </summary>
	public enum SpcfByteOrderEnum
	{
		/// <summary>
		/// Indicates that the byte order of the channel should be set to <i>big endian</i>.
		/// </summary>
		BigEndian,

		/// <summary>
		/// Indicates that the byte order of the channel should be set to <i>little endian</i>.
		/// </summary>
		LittleEndian,

		/// <summary>
		/// Names the platform code uses for the same two byte orders.
		/// </summary>
		SPCF_BO_BIG_ENDIAN = BigEndian,
		SPCF_BO_LITTLE_ENDIAN = LittleEndian
	}
}
