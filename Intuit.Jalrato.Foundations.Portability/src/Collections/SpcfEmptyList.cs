using System;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>Implementation of an empty, immutable List</summary>
	[Serializable]
	public abstract class SpcfEmptyList<T> : SpcfList<T>
	{
		private const long serialVersionUID = -4631815555624240262L;

		public abstract override object[] ToArray();

		public abstract override E[] ToArray<E>(E[] a);

		/// <summary>Initializes a new instance of the <see cref="SpcfEmptyList{T}"/> class.</summary>
		public SpcfEmptyList()
		{
		}

		public override bool Equals(object o)
		{
			// Equal to any ISpcfList of size zero, regardless of element type or concrete class,
			// matching the hash code of 0.
			return (o is ISpcfList) && ((ISpcfList)o).Size == 0;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Mutators do nothing and raise no error, so the list stays empty whatever callers
		/// attempt.
		/// </summary>
		public override void Add(int index, T obj)
		{
		}

		public override T GetItem(int index)
		{
			// There is no index check; any index returns default(T), such as null or 0.
			return default(T);
		}

		public override int IndexOf(T obj)
		{
			return -1;
		}

		public override int LastIndexOf(T obj)
		{
			return -1;
		}

		public override void RemoveAt(int index)
		{
		}

		public override void SetItem(int index, T obj)
		{
		}

		/// <summary>
		/// Returning false reports that the list was not changed.
		/// </summary>
		public override bool Add(T obj)
		{
			return false;
		}

		public override bool AddAll(SpcfCollection<T> collection)
		{
			return false;
		}

		public override void Clear()
		{
		}

		public override bool Contains(T obj)
		{
			return false;
		}

		public override bool Remove(T obj)
		{
			return false;
		}

		/// <summary>
		/// Method allows for the replacement of SpcfEmptyList.getInstance().
		/// </summary>
		/// <returns>
		/// A new instance of SpcfList
		/// </returns>
		public static SpcfList<S> CreateInstance<S>()
		{
			// The concrete empty list comes from the factory because this class is abstract.
			return SpcfFactory.Instance.CreateEmptyList<S>();
		}

		/// <summary>New method for creating (circumvent generics type erasure)</summary>
		/// <param name="typeParam">is the parameterized type of the list created.</param>
		/// <returns>returns an empty SpcfList of the given type.</returns>
		public static SpcfList<S> CreateInstance<S>(SpcfClass typeParam)
		{
			return SpcfFactory.Instance.CreateEmptyList<S>(typeParam);
		}

		/// <summary>Returns the size of this empty list</summary>
		public override int Size
		{
			get
			{
				return 0;
			}
		}
	}
}
