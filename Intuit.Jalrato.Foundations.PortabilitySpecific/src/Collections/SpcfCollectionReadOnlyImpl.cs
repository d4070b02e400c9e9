/*
 * Adapts an existing ICollection<T> to the SpcfCollection<T> contract as a read-only view. Reads,
 * size, iteration and array copies go to the wrapped collection, while every mutating override
 * throws SpcfUnsupportedOperationException. The wrapped collection is held by reference, so
 * ToSpecific hands back that same object, and changes made through it show up in this view.
 */
using System;
using System.Collections.Generic;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{

#region Class SpcfCollectionReadOnlyImpl

[Serializable]
public class SpcfCollectionReadOnlyImpl<T> :
	SpcfCollection<T>
	{
		#region Constructors
		
		public SpcfCollectionReadOnlyImpl( ICollection<T> thirdPartyCollection)
		{
			SpcfParamValidator.CheckIsNotNull(thirdPartyCollection, "thirdPartyCollection");
			mThirdPartyCollection = thirdPartyCollection;
		}

		#endregion

		#region Methods
		
		public override bool Add(T obj)
		{
			throw new SpcfUnsupportedOperationException();
		}

		public override bool AddAll(SpcfCollection<T> collection)
		{
			throw new SpcfUnsupportedOperationException();
		}

		public override void Clear()
		{
			throw new SpcfUnsupportedOperationException();
		}

		/// <summary>
		/// Compares by calling obj.Equals on each item in turn. Any exception during enumeration or
		/// comparison, including the one a null obj raises, is swallowed and reported as false.
		/// </summary>
		public override bool Contains(T obj)
		{
			try {
			foreach ( T item in mThirdPartyCollection )
			{
				if (obj.Equals(item))
				{
					return true;
				}
			}
			} catch ( Exception ) { }
			return false;
		}

		public override bool Remove(T obj)
		{
			throw new SpcfUnsupportedOperationException();
		}

		public override int Size
		{
			get { return mThirdPartyCollection.Count; }
		}

		public ICollection<T> ToSpecific()
		{
			return mThirdPartyCollection;
		}

		#endregion

		#region Attributes
		
		/// <summary>
		/// Set once by the constructor, which rejects null.
		/// </summary>
		protected ICollection<T> mThirdPartyCollection;
		
		#endregion

		#region Native Methods
		
		public override ISpcfIterator<T> Iterator {
			get { return new SpcfIteratorImpl<T>(mThirdPartyCollection.GetEnumerator()); }
		}

        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray<T>(this);
        }

        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E,T>(a, this);
        }
		
		#endregion
	}

#endregion

}
