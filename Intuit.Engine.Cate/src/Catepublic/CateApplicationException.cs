using System;

namespace Intuit.Engine.Cate.Catepublic
{
	/// <summary>
	/// Raised by the engine for a failed request, such as a missing configuration or a failed
	/// expression; a lower-level error is kept as the inner exception.
	/// </summary>
	[Serializable]
	public class CateApplicationException : Exception
	{
		public CateApplicationException(string message) : base(message)
		{
		}

		public CateApplicationException(string message, Exception cause) : base(message, cause)
		{
		}

		public CateApplicationException(Exception cause) : base(cause == null ? null : cause.Message, cause)
		{
		}
	}
}
