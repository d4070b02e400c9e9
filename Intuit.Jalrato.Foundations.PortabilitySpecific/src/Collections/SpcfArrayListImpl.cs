/*
 * Wraps an IList<T> to make the portable list, forwarding each operation to it. The .NET
 * exceptions the wrapped list throws are turned into the matching Spcf exceptions:
 * ArgumentOutOfRangeException on indexes into SpcfIndexOutOfBoundsException, and
 * NotSupportedException (a read-only or fixed-size list) into SpcfUnsupportedOperationException.
 * Remove, Contains, IndexOf and Clear pass straight through with no translation. Clone asks the
 * wrapped list's runtime type for a public Clone method by reflection, so not every wrapped list
 * can be cloned.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// The list for the 2.0 platform: the same list as SpcfArrayList30Impl, over the same internal
    /// list type, without the change notification events.
    /// </summary>
    [Serializable]
    public class SpcfArrayListImpl<T> : SpcfArrayList<T>
    {
        //Third party list implementation
        protected IList<T> mThirdPartyList;

        #region Constructors

        public SpcfArrayListImpl()
        {
            // The default capacity is 10; the list still grows past it as items are added.
            mThirdPartyList = new SpcfArrayList30Impl<T>.SpcfInternalListImpl<T>(10);
        }

        public SpcfArrayListImpl(SpcfClass typeParam)
            : this()
        {
            // The type-parameter constructors chain to the plain ones first, so the wrapped list
            // exists before the type is recorded.
            mTypeParameters = new SpcfClass[] { typeParam };
        }

        public SpcfArrayListImpl(int initialCapacity)
        {
            try
            {
                mThirdPartyList = new SpcfArrayList30Impl<T>.SpcfInternalListImpl<T>(initialCapacity);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // A capacity the internal list rejects with ArgumentOutOfRangeException is
                // reported as an illegal argument, not as an index error.
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public SpcfArrayListImpl(int initialCapacity, SpcfClass typeParam)
            : this(initialCapacity)
        {
            mTypeParameters = new SpcfClass[] { typeParam };
        }

        /// <summary>
        /// Wraps the given list without copying it.
        /// </summary>
        public SpcfArrayListImpl(IList<T> thirdPartyList)
        {
            SpcfParamValidator.CheckIsNotNull(thirdPartyList, "thirdPartyList");
            // Because nothing is copied, changes made through this object or through the caller's
            // list are seen by both.
            mThirdPartyList = thirdPartyList;
        }

        #endregion Constructors

        public IList<T> ToSpecific()
        {
            // Returns the wrapped list itself, so callers that change it get .NET exceptions, not
            // the translated ones.
            return mThirdPartyList;
        }

        #region SpcfList overrides

        public override void Add(int index, T obj)
        {
            try
            {
                mThirdPartyList.Insert(index, obj);
            }
            catch (ArgumentOutOfRangeException e)
            {
                // An insert position the wrapped list rejects becomes the portable index error.
                throw new SpcfIndexOutOfBoundsException(e);
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
        }

        public override bool Add(T obj)
        {
            try
            {
                mThirdPartyList.Add(obj);
                // The wrapped list's Add returns nothing, so success is always reported as true.
                return true;
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
        }

        public override bool AddAll(SpcfCollection<T> collection)
        {
            SpcfParamValidator.CheckIsNotNull(collection, "collection");
            // Add either returns true or throws, so the result is true exactly when the collection
            // gave at least one item; an empty collection returns false.
            bool modified = false;
            ISpcfIterator<T> iterator = collection.Iterator;
            while (iterator.HasNext())
            {
                if (Add(iterator.Next()))
                {
                    modified = true;
                }
            }
            return modified;
        }

        /// <summary>
        /// Shallow copy through the wrapped list's public Clone method, as in SpcfArrayList30Impl.
        /// </summary>
        public override SpcfArrayList<T> Clone()
        {
            IList<T> obj;
            try
            {
                // Resolved on the runtime type; if it has no public Clone, MissingMethodException
                // becomes unsupported operation, and a result that is not an IList<T> becomes a
                // class cast error.
                obj = (IList<T>)mThirdPartyList.GetType().InvokeMember("Clone",
                    BindingFlags.InvokeMethod,
                    null, mThirdPartyList, new Object[0]);
            }
            catch (MissingMethodException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (InvalidCastException e)
            {
                throw new SpcfClassCastException(e);
            }
            SpcfArrayListImpl<T> clone = new SpcfArrayListImpl<T>(obj);
            // The clone shares the same type-parameter array as this list.
            clone.mTypeParameters = mTypeParameters;
            return clone;
        }

        public override T GetItem(int index)
        {
            try
            {
                return mThirdPartyList[index];
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        public override void SetItem(int index, T obj)
        {
            try
            {
                mThirdPartyList[index] = obj;
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        public override void RemoveAt(int index)
        {
            try
            {
                mThirdPartyList.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        public override bool Remove(T obj)
        {
            // Equality here is whatever the wrapped list uses; a missing item gives false, not an
            // exception.
            return mThirdPartyList.Remove(obj);
        }

        public override bool Contains(T obj)
        {
            return mThirdPartyList.Contains(obj);
        }

        public override int IndexOf(T obj)
        {
            return mThirdPartyList.IndexOf(obj);
        }

        public override void Clear()
        {
            mThirdPartyList.Clear();
        }

        public override int Size
        {
            get { return mThirdPartyList.Count; }
        }

        public override ISpcfIterator<T> Iterator
        {
            // Each read gives a new iterator over a fresh enumerator of the wrapped list.
            get { return new SpcfIteratorImpl<T>(mThirdPartyList.GetEnumerator()); }
        }

        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray(this);
        }

        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        #endregion SpcfList overrides
    }
}
