namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>Values that may be used to set the method of seeking within a file.</summary>
	/// <remarks>Values that may be used to set the method of seeking within a file.</remarks>
	public enum SpcfSeekOriginEnum
	{
		/// <summary>
		/// Tells the seek where an offset is measured from.
		/// </summary>
		FromBeginning,
		FromCurrentPosition,
		FromEnd,

		/// <summary>
		/// Names the platform code and callers use for the same origins.
		/// </summary>
		Begin = FromBeginning,
		Current = FromCurrentPosition,
		End = FromEnd,
		BEGIN = FromBeginning,
		CURRENT = FromCurrentPosition,
		END = FromEnd
	}
}
