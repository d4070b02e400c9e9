using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>An ordered, indexable interface of Java objects.</summary>
	/// <remarks>
	/// An ordered, indexable interface of Java objects. This class returns
	/// <c>[java.lang.Object](http://download.oracle.com/javase/6/docs/api /java/lang/Object.html)</c>,
	/// while the SpcfList<T> class returns a type or the first base class
	/// of the type that SpcfList<T> was declared as.
	/// </remarks>
	public interface ISpcfList
	{
		/// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIndexOutOfBoundsException"/>
		object GetItemAsObject(int index);

		/// <summary>
		/// Redeclared so that list equality is part of the contract; implementations should keep it
		/// consistent with GetHashCode.
		/// </summary>
		bool Equals(object o);

		int GetHashCode();

		int Size
		{
			get;
		}
	}
}
