namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Indicates how files can be opened for conducting input or output operations.
	/// </summary>
	/// <remarks>
	/// Indicates how files can be opened for conducting input or output operations.
	/// Files can be opened only for read(), only for write() or for read() and
	/// write(). * In addition, files can be opened to append output to the end of
	/// the file. *
	/// </remarks>
	public enum SpcfFileAccessEnum
	{
		/// <summary>
		/// Append writes only at the end of the file; RandomAccess allows reading and writing at
		/// any position.
		/// </summary>
		Append,
		RandomAccess,
		Read,
		Write,

		/// <summary>
		/// Names the platform code uses for the same modes; OVERWRITE is Write, which starts the
		/// file afresh, and READ_WRITE is RandomAccess.
		/// </summary>
		APPEND = Append,
		OVERWRITE = Write,
		READ_WRITE = RandomAccess,
		SPCF_IO_ACCESS_RANDOM_ACCESS = RandomAccess,
		SPCF_IO_ACCESS_READ = Read,
		SPCF_IO_ACCESS_WRITE = Write
	}
}
