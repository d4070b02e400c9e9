/*
 * Builds the common list operations on a few abstract primitives: Size, GetItem, SetItem, Add at
 * an index, and RemoveAt. AddRange, SetRange, RemoveRange, Reverse, Shuffle and Swap are all
 * expressed as sequences of those calls, so a subclass only has to supply the primitives. Equals
 * and GetHashCode both walk the items by position, so item order matters to each.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	[Serializable]
	public abstract class SpcfList<T> : SpcfCollection<T>, ISpcfList
	{
		private const long serialVersionUID = -6398350187140122489L;

		public abstract override int Size
		{
			get;
		}

		public abstract void Add(int index, T obj);

		/// <summary>
		/// Inserts at consecutive indexes starting from index, which keeps the collection's
		/// iteration order: [x, y] added at 2 puts x at 2 and y at 3. Range checks on index are
		/// left to Add.
		/// </summary>
		public virtual void AddRange(int index, SpcfCollection<T> collection)
		{
			SpcfParamValidator.CheckIsNotNull(collection, "Collection Parameter");

			int i = index;
			ISpcfIterator<T> it = collection.Iterator;
			while (it.HasNext())
			{
				Add(i, it.Next());
				i++;
			}
		}

		/// <summary>
		/// Lets Equals read items from any ISpcfList without knowing its element type.
		/// </summary>
		public virtual object GetItemAsObject(int index)
		{
			return GetItem(index);
		}

		public abstract T GetItem(int index);

		public abstract int IndexOf(T obj);

		/// <summary>
		/// The index of the last item equal to obj, or -1 when there is none.
		/// </summary>
		public virtual int LastIndexOf(T obj)
		{
			for (int i = Size - 1; i >= 0; i--)
			{
				if (Object.Equals(GetItem(i), obj))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// endIndex is inclusive. Each RemoveAt(startIndex) shifts the next item down into that
		/// slot, so calling it end - start + 1 times clears the range: with Size 5, start 1 and end
		/// 3, three items go and the old items 0 and 4 remain. All checks run before the first
		/// removal.
		/// </summary>
		public virtual void RemoveRange(int startIndex, int endIndex)
		{
			if (endIndex >= this.Size || endIndex < 0)
			{
				throw new SpcfIndexOutOfBoundsException(/*cat=collections*/"SpcfList.removeRange(): endIndex");
			}

			if (startIndex >= this.Size || startIndex < 0)
			{
				throw new SpcfIndexOutOfBoundsException(/*cat=collections*/"SpcfList.removeRange(): startIndex");
			}

			if (startIndex > endIndex)
			{
				throw new SpcfIndexOutOfBoundsException(/*cat=collections*/"SpcfList.removeRange(): startIndex greater than endIndex");
			}

			for (int i = 0; i <= endIndex - startIndex; i++)
			{
				this.RemoveAt(startIndex);
			}
		}

		public abstract void RemoveAt(int index);

		/// <summary>
		/// Overwrites in place without changing Size, so the whole collection must fit. With Size 5
		/// and index 3, a two-item collection is allowed, while a three-item one throws before
		/// anything is written.
		/// </summary>
		public virtual void SetRange(int index, SpcfCollection<T> collection)
		{
			SpcfParamValidator.CheckIsNotNull(collection, "Collection Parameter");

			if (index + collection.Size > this.Size || index < 0)
			{
				throw new SpcfIndexOutOfBoundsException(/*cat=collections*/"SpcfList.setRange(): index");
			}

			int i = index;
			ISpcfIterator<T> it = collection.Iterator;
			while (it.HasNext())
			{
				this.SetItem(i, it.Next());
				i++;
			}
		}

		public abstract void SetItem(int index, T obj);

		/// <summary>
		/// Removing from the end keeps the lower indexes stable. For [a, b, c], the scratch list
		/// fills as [c, b, a] and this list ends empty. Each scratch item is then put back with the
		/// one-argument Add from SpcfCollection.
		/// </summary>
		public virtual void Reverse()
		{
			SpcfCollection<T> tempList = SpcfFactory.Instance.CreateArrayList<T>();
			for (int i = this.Size - 1; i >= 0; i--)
			{
				tempList.Add(this.GetItem(i));
				this.RemoveAt(i);
			}
			ISpcfIterator<T> it = tempList.Iterator;
			while (it.HasNext())
			{
				this.Add(it.Next());
			}
		}

		/// <summary>
		/// Any ISpcfList matches if it has the same Size and equal items in the same order, and two
		/// nulls at a position count as equal. An index exception thrown during the walk gives
		/// false.
		/// </summary>
		public override bool Equals(object o)
		{
			if (this == o)
				return true;
			if (o == null)
			{
				return false;
			}
			if (!(o is ISpcfList))
			{
				return false;
			}

			ISpcfList c = (ISpcfList)o;
			if (this.Size != c.Size)
			{
				return false;
			}

			try
			{
				for (int i = 0; i < this.Size; i++)
				{
					T o1;
					object o2;
					o1 = this.GetItem(i);
					o2 = c.GetItemAsObject(i);
					if ((o1 == null && o2 != null) || (o1 != null && !o1.Equals(o2)))
						return false;
				}
			}
			catch (SpcfIndexOutOfBoundsException e)
			{
				e.ToString();
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Computes hash = hash * 31 + itemHash, with null counting as 0. Items hashing to 1
			// and then 2 give 1, then 1*31+2 = 33. Overflow wraps unless the build enables checked
			// arithmetic.
			int hash = 0;
			for (int i = 0; i < this.Size; i++)
			{
				T item = this.GetItem(i);
				hash = hash * HashConst + (item == null ? 0 : item.GetHashCode());
			}
			return hash;
		}
		private const int HashConst = 31;
		
		public virtual void Shuffle()
		{
			for (int i = 0; i < this.Size; i++)
			{
				// Swap requires i <= index2 < Size, so this depends on RandomInt returning a value
				// in that range.
				this.Swap(i, Util.SpcfMath.RandomInt(i, this.Size));
			}
		}

		public virtual void Swap(int index1, int index2)
		{
			if ((index1 < 0) || (index1 >= this.Size))
				throw new SpcfIndexOutOfBoundsException("SpcfList swap index out of bounds.");

			if ((index2 < 0) || (index2 >= this.Size))
				throw new SpcfIndexOutOfBoundsException("SpcfList swap index out of bounds.");

			if (index1 > index2)
				throw new SpcfIllegalArgumentException("SpcfList swap index1 > index2.");

			if (index1 == index2)
				return;

			// Removing index1 shifts the later items left, so inserting at index2 - 1 pushes the
			// original item at index2 back to index2, and that item then moves to index1. For [a,
			// b, c, d] with 0 and 2: [b, c, d], then [b, a, c, d], then [b, a, d], then [c, b, a,
			// d].
			T temp = default(T);

			temp = this.GetItem(index1);
			this.RemoveAt(index1);
			this.Add(index2 - 1, temp);
			temp = this.GetItem(index2);
			this.RemoveAt(index2);
			this.Add(index1, temp);
		}
	}
}
