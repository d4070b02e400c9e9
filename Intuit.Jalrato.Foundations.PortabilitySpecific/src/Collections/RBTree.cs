using System;
using System.Collections;
using System.Collections.Generic;

using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Ordered key store behind SpcfTreeSetImpl, kept in a SortedSet (itself a red-black tree).
    /// Without a comparator the keys use their natural order, with strings compared ordinally and
    /// null keys rejected; with one, the comparator alone decides order and identity. Comparator
    /// returns the comparator that was passed in, or null.
    /// </summary>
    [Serializable]
    public class RBTree<K, V> : ICloneable, IEnumerable<K>
    {
        private readonly SortedSet<K> mKeys;
        private readonly ISpcfComparator<K> mComparator;

        public RBTree()
            : this((ISpcfComparator<K>)null)
        {
        }

        public RBTree(ISpcfComparator<K> comparator)
        {
            mComparator = comparator;
            IComparer<K> comparer = comparator;
            if (comparer == null)
            {
                comparer = new SpcfNullCheckComparatorDecorator<K>();
            }
            mKeys = new SortedSet<K>(comparer);
        }

        private RBTree(RBTree<K, V> toCopy)
        {
            mComparator = toCopy.mComparator;
            mKeys = new SortedSet<K>(toCopy.mKeys, toCopy.mKeys.Comparer);
        }

        public bool Contains(K key)
        {
            return mKeys.Contains(key);
        }

        public void Add(K key)
        {
            mKeys.Add(key);
        }

        public bool Remove(K key)
        {
            return mKeys.Remove(key);
        }

        public void Clear()
        {
            mKeys.Clear();
        }

        public int Count
        {
            get { return mKeys.Count; }
        }

        /// <summary>
        /// The smallest key; an empty tree throws SpcfNoSuchElementException.
        /// </summary>
        public object Min
        {
            get
            {
                CheckNotEmpty();
                return mKeys.Min;
            }
        }

        /// <summary>
        /// The greatest key; an empty tree throws SpcfNoSuchElementException.
        /// </summary>
        public object Max
        {
            get
            {
                CheckNotEmpty();
                return mKeys.Max;
            }
        }

        public object Comparator
        {
            get { return mComparator; }
        }

        /// <summary>
        /// The keys in ascending order.
        /// </summary>
        public IEnumerator<K> GetEnumerator()
        {
            return mKeys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// A new tree with the same keys and comparator; the keys themselves are shared.
        /// </summary>
        public object Clone()
        {
            return new RBTree<K, V>(this);
        }

        private void CheckNotEmpty()
        {
            if (mKeys.Count == 0)
            {
                throw new SpcfNoSuchElementException("The tree is empty.");
            }
        }
    }
}
