using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// SpcfComparator interface provides a method for sorting SpcfList objects.
	/// </summary>
	public interface ISpcfComparator<T> : IComparer<T>
	{
		/// <summary>
		/// Abstract definition of compare function.
		/// </summary>
		/// <remarks>
		/// Abstract definition of compare function.
		/// </remarks>
		/// <param name="o1">
		/// first object to compare against.
		/// </param>
		/// <param name="o2">
		/// second object to be compared against o1.
		/// </param>
		/// <returns>
		/// <br />
		/// negative integer if o1 is less than o2, <br />
		/// <t />
		/// zero if o1 is equal to o2, <br />
		/// <t />
		/// positive integer if o1 is greater then o2.
		/// </returns>
		int Compare(T o1, T o2);
	}
}
