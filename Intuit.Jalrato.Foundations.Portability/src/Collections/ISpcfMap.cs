using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>Map class returning
	/// <c>[java.lang.Object](http://download.oracle.com/javase/6/docs/api /java/lang/Object.html)</c>
	/// , Not applicable to SpcfMap<T>
	/// </summary>
	public interface ISpcfMap
	{
		bool ContainsKeyObject(object key);

		/// <summary>
		/// Non-generic access to values, for callers that cannot name the map's type parameters.
		/// </summary>
		object GetItemAsObject(object key);

		int Size
		{
			get;
		}
	}
}
