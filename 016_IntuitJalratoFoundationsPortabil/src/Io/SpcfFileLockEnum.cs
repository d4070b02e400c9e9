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
		None
	}
}
