namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
    /// A portable CRC-32 checksum.
    /// </summary>
    /// <remarks>
    /// Original API documentation:
    /// A portable CRC-32 checksum.
    /// </remarks>
	public abstract class SpcfCRC32 : ISpcfChecksum
    {
        /// <summary>
        /// Returns the CRC-32 data checksum computed so far.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Returns the CRC-32 data checksum computed so far..
        /// </remarks>
        public abstract long Value { get; }

		/// <summary>
		/// Update the value of an array.
        /// @param a the byte array to update the checksum with
		/// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Update the CRC-32 checksum with the specified array of bytes.
        /// @param a the byte array to update the checksum with
        /// </remarks>
		public abstract void Update(byte[] a);

		/// <summary>
		/// Updates the value of integer.
        /// @param a the byte array to update the checksum with
		/// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Updates the CRC-32 checksum with the specified byte (the low
        /// eight bits of the argument b).
        /// @param a the byte array to update the checksum with
        /// </remarks>
		public abstract void Update(int a);

		/// <summary>
		/// Update the value of an array, starting at an orrange and continuing for the specified length.
        /// @param b the starting orrange
        /// @param c the length
		/// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Update the CRC-32 checksum with the specified array of bytes.
        /// @param b the starting orrange
        /// @param c the length
        /// </remarks>
		public abstract void Update(byte[] a, int b, int c);

		/// <summary>
		/// Resets the value of the class.
		/// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Resets CRC-32 to initial value.
        /// </remarks>
		public abstract void Reset();

		/// <summary>
		/// Initializes a new instance of the SpcfCRC32 class.
		/// </summary>
		public SpcfCRC32()
		{
		}

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
        /// <remarks>
        /// Original API documentation:
        /// Creates a new SpcfCRC32 object.
        /// </remarks>
        /// <returns>A new instance.</returns>
        public static SpcfCRC32 CreateInstance()
        {
            // The concrete checksum comes from the platform factory, so this abstract class is
            // never constructed here directly.
            return SpcfFactory.Instance.CreateCRC32();
        }
	}
}
