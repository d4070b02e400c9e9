using System;

namespace Intuit.Engine.Cate.Catepublic
{
	/// <summary>
	/// Raised when content (flows, views, styles, templates) can't be found or read.
	/// </summary>
	[Serializable]
	public class CateContentException : CateApplicationException
	{
		public CateContentException(string message) : base(message)
		{
		}

		public CateContentException(string message, Exception cause) : base(message, cause)
		{
		}
	}
}
