using System;

namespace Intuit.Engine.Cate.Datasource.Validation
{
	/// <summary>
	/// Raised by the formats when a mask or a data type can't be used, or when a value can't be
	/// parsed under a mask; the cause is kept as the inner exception.
	/// </summary>
	[Serializable]
	public class CateFormatException : Exception
	{
		public CateFormatException(String message) : base(message)
		{
		}

		public CateFormatException(Exception cause) : base(cause == null ? null : cause.Message, cause)
		{
		}
	}
}
