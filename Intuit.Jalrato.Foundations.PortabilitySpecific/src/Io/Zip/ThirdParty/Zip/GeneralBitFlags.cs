using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Zip
{
	/// <summary>
	/// Defines the flags used in the general purpose bit flag field.
	/// </summary>
	[Flags]
	internal enum GeneralBitFlags
	{
		/// <summary>
		/// Bit 0: if set, indicates that the file is encrypted
		/// </summary>
		Encrypted = 0x0001,
		/// <summary>
		/// Bits 1-2
		/// </summary>
		Method = 0x0006,
		/// <summary>
		/// Bit 3: if set, indicates a trailing data desciptor is appended to the entry data
		/// </summary>
		Descriptor = 0x0008,
		/// <summary>
		/// Bit 4: reserved for use with method 8, enhanced deflation
		/// </summary>
		Reserved = 0x0010,
		/// <summary>
		/// Bit 5: if set, indicates the file contains compressed patch data
		/// </summary>
		Patched = 0x0020,
		/// <summary>
		/// Bit 6: if set, strong encryption is used.
		/// </summary>
		StrongEncryption = 0x0040,

		/// <summary>
		/// Bit 13: if set, the local header values are masked.
		/// </summary>
		HeaderMasked = 0x2000
		,

		/// <summary>
		/// Bit 12: Deflate Enhanced
		/// </summary>
		EnhancedCompress = 0x1000,
	}
}
