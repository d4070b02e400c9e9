using System;

namespace Intuit.Engine.Cate.Catepublic
{
	/// <summary>
	/// Raised by members that are kept only for compatibility; the message names the replacement.
	/// </summary>
	[Serializable]
	public class CateUnsupportedOperationException : NotSupportedException
	{
		public CateUnsupportedOperationException(string message) : base(message)
		{
		}
	}
}
