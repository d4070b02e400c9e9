/*
 * Push, Pop and Peek all work at the tail of one List, so none of them shifts items, and Pop reads
 * the top through Peek so the empty-stack check lives in one place. Clone copies the item
 * references into a new list but shares the type parameter array with the original. Iterator and
 * the ToArray overloads read the same live list.
 */
using System;
using System.Collections.Generic;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Stack over a List whose last item is the top. Iteration runs from the bottom to the top,
    /// the order in which the items were pushed. Pop and Peek on an empty stack throw
    /// SpcfInvalidOperationException.
    /// </summary>
    [Serializable]
    internal class SpcfStackImpl<T> : SpcfStack<T>
    {
        /// <summary>
        /// Index Count - 1 is the top and index 0 the bottom; Push appends and Pop removes at the
        /// end.
        /// </summary>
        protected List<T> mThirdPartyStack;

        #region Constructors

        public SpcfStackImpl()
        {
            mThirdPartyStack = new List<T>();
        }

        public SpcfStackImpl(SpcfClass typeParam)
            : this()
        {
            // mTypeParameters is inherited from SpcfStack; this constructor only records the one
            // type parameter on top of the empty list made by this().
            mTypeParameters = new SpcfClass[] { typeParam };
        }

        public SpcfStackImpl(int initialCapacity)
        {
            // List throws ArgumentOutOfRangeException for a negative capacity, such as -1, which
            // is turned into the portable SpcfIllegalArgumentException; a capacity of 0 is
            // accepted.
            try
            {
                mThirdPartyStack = new List<T>(initialCapacity);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public SpcfStackImpl(int initialCapacity, SpcfClass typeParam)
            : this(initialCapacity)
        {
            mTypeParameters = new SpcfClass[] { typeParam };
        }

        #endregion Constructors

        #region SpcfStack overrides

        public override SpcfStack<T> Clone()
        {
            SpcfStackImpl<T> clone = new SpcfStackImpl<T>();
            // AddRange keeps the bottom-to-top order, so the clone pops the same items in the same
            // order; the items themselves are not copied.
            clone.mThirdPartyStack.AddRange(mThirdPartyStack);
            // The array is assigned, not copied, so the clone and the original share one type
            // parameter array.
            clone.mTypeParameters = mTypeParameters;
            return clone;
        }

        public override bool Empty()
        {
            return mThirdPartyStack.Count == 0;
        }

        public override T Peek()
        {
            if (mThirdPartyStack.Count == 0)
            {
                throw new SpcfInvalidOperationException("The stack is empty.");
            }
            return mThirdPartyStack[mThirdPartyStack.Count - 1];
        }

        public override T Pop()
        {
            // Peek throws on an empty stack before RemoveAt runs; otherwise RemoveAt(-1) would
            // throw the List's own ArgumentOutOfRangeException.
            T top = Peek();
            mThirdPartyStack.RemoveAt(mThirdPartyStack.Count - 1);
            return top;
        }

        public override void Push(T item)
        {
            mThirdPartyStack.Add(item);
        }

        #endregion SpcfStack overrides

        #region SpcfCollection overrides

        public override void Clear()
        {
            mThirdPartyStack.Clear();
        }

        public override bool Contains(T obj)
        {
            // Membership uses the List's default equality comparer for T.
            return mThirdPartyStack.Contains(obj);
        }

        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray<T>(this);
        }

        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        public override int Size
        {
            get { return mThirdPartyStack.Count; }
        }

        public override ISpcfIterator<T> Iterator
        {
            // A new iterator is made on each read over the live List enumerator, which List
            // invalidates if a Push, Pop or Clear happens during iteration.
            get { return new SpcfIteratorImpl<T>(mThirdPartyStack.GetEnumerator()); }
        }

        #endregion SpcfCollection overrides
    }
}
