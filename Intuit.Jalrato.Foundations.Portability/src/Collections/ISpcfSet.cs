namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>A non-ordered, non-indexable interface of objects</summary>
	public interface ISpcfSet
	{
		/// <summary>
		/// Non-generic membership test for callers that cannot name the element type.
		/// </summary>
		bool ContainsObject(object obj);

		bool Equals(object o);

		int GetHashCode();

		int Size
		{
			get;
		}
	}
}
