using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Base of the platform iterators. Implementations step with MoveNext/Next and keep the item
	/// they stepped to in mCurrentItem, which Current returns; Remove and Reset are not supported.
	/// </summary>
	public abstract class SpcfIterator<T> : ISpcfIterator<T>
	{
		protected T mCurrentItem = default(T);

		protected bool mHasCurrentItem = false;

		public abstract bool HasNext();

		public abstract T Next();

		public abstract bool MoveNext();

		/// <summary>
		/// The item of the last successful MoveNext or Next.
		/// </summary>
		public virtual T Current
		{
			get { return mCurrentItem; }
		}

		object System.Collections.IEnumerator.Current
		{
			get { return Current; }
		}

		public virtual void Dispose()
		{
		}

		public virtual void Remove()
		{
			throw new SpcfUnsupportedOperationException();
		}

		public virtual void Reset()
		{
			throw new SpcfUnsupportedOperationException();
		}
	}
}
