using System;

namespace Intuit.Engine.Cate.Catepublic
{
	/// <summary>
	/// Raised at run time for a request the engine can't serve, such as an address whose
	/// datasource isn't registered.
	/// </summary>
	[Serializable]
	public class CateRuntimeException : Exception
	{
		public CateRuntimeException(string message) : base(message)
		{
		}
	}
}
