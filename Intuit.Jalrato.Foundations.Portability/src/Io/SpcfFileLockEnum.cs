namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>Represents the type of lock to apply.</summary>
	/// <remarks>Represents the type of lock to apply.</remarks>
	public enum SpcfFileLockEnum
	{
		Exclusive,
		Shared,
		/// <summary>
		/// Opens the file without applying a lock.
		/// </summary>
		None,

		/// <summary>
		/// Names the platform code uses for the same locks.
		/// </summary>
		EXCLUSIVE = Exclusive,
		SHARED = Shared,
		NONE = None,
		SPCF_LK_EXCLUDE = Exclusive,
		SPCF_LK_SHARED = Shared,
		SPCF_LK_NONE = None
	}
}
