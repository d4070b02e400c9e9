namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip.ThirdParty.Checksums
{
	/// <summary>
	/// Interface to compute a data checksum.
	/// </summary>
	public interface IChecksum
	{
		/// <summary>
		/// Returns the current checksum value.
		/// </summary>
		long Value { get; }

		/// <summary>
		/// Resets the checksum to initial value.
		/// </summary>
		void Reset();

		/// <summary>
		/// Updates the current checksum with the low byte of this value
		/// </summary>
		/// <param name="bval">1 uint, of which the low byte is used.</param>
		void Update(int bval);

		/// <summary>
		/// Adds the byte array to the data checksum.
		/// </summary>
		/// <param name="buffer">The buffer which contains the data.</param>
		void Update(byte[] buffer);

		/// <summary>
		/// Adds the bytes array to the data checksum.
		/// </summary>
		/// <param name="buf">The buffer which contains the data.</param>
		/// <param name="off">The offset in the buffer where the data starts.</param>
		/// <param name="len">The length of the data.</param>
		void Update(byte[] buf, int off, int len);
	}
}
