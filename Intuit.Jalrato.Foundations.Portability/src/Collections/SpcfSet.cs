using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/**
	Collection that contains no duplicate elements. More formally, sets contain no pair <code>objects1</code> and <code>object2</code> such that
	<code>object1.Equals(object2)</code> and at most one null elements.
	As implied by its name, this interface models the mathematical set abstraction.
	Extends <code>SpcfCollection</code>
*/
    [Serializable]
	public abstract class SpcfSet<T>: SpcfCollection<T>, ISpcfSet
	{
        /// <summary>
        /// This constant is not read anywhere in the code shown.
        /// </summary>
        private const long serialVersionUID = -3367851758597430462L;

		public abstract override int Size
		{
			get;
		}

        #region OverridenMembers

		/**
		Compares the specified object with this collection for equality.
		Ensures that no object <code>o1</code> and <code>o2</code> such that
		o1.Equals(o2)
		and the set metains at most one null items.
		
		@return true if this set is the same as the o argument.
		*/
		public override bool Equals(Object o)
		{
			if (o == null) return false;
			if (!(o is ISpcfSet)) return false;
		
			ISpcfSet otherSet = (ISpcfSet)o;
			
		    // Cannot be simply compared because "o2" could be unmodifiable collection
			if (this == otherSet) return true;                                
		
			// If the sizes match and every element here is in the other set, the two sets are
			// equal.
			if (Size != otherSet.Size) return false;
		
            // If the set is changed during the loop, or runs out of elements early, the sets are
            // reported as not equal instead of the exception being passed on.
            ISpcfIterator<T> it = Iterator;
            try
            {
                while (it.HasNext())
                {
                    if (!otherSet.ContainsObject(it.Next())) 
					{
						return false;
					}
					
                }
            }
            catch (SpcfNoSuchElementException nsee)
            {
                nsee.ToString();
                return false;
            }
            catch (SpcfConcurrentModificationException cme)
            {
                cme.ToString();
                return false;
            }
        
			return true;
		}

		/**
		Returns the hashcode for the set, which is the sum of all
		the hashcodes of the set objects.
	*/
		public override int GetHashCode()
		{
			int hc = 0;
            ISpcfIterator<T> it = Iterator;
			while (it.HasNext())
			{
				// Summing makes the hash independent of iteration order, which matches Equals
				// ignoring order. A null element adds zero.
				T item = it.Next();
				if (item != null) hc += item.GetHashCode();
			}
			return hc;
		}
        #endregion
		#region DefinedMembers
		/**
		Checks whether the passed object is contained by the set or not by converting it to collection type.
		
		@return true if the specified element is in the set.
	*/
		public virtual bool ContainsObject(Object obj)
		{
			try 
			{
				// An object of another type is reported as missing rather than raising a cast
				// error.
				return Contains((T)obj);
			}
			catch (InvalidCastException iae)
			{
				iae.ToString();
				return false;
			}
		}
		#endregion
	}

}
