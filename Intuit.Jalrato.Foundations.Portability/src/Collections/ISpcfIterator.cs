namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>Iterator implemented parallel to Java Iterator at java.util.Iterator</summary>
	public interface ISpcfIterator<T> : System.Collections.Generic.IEnumerator<T>
	{
		/// <summary>
		/// Paired with Next in Java style; MoveNext and Current serve foreach.
		/// </summary>
		bool HasNext();

		T Next();

		T Current
		{
			get;
		}

		bool MoveNext();

		void Dispose();

		void Remove();

		void Reset();
	}
}
