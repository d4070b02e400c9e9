/*
 * Every key lookup goes through one SortedDictionary, ordered by the caller's comparator or by the
 * decorator. Add, Remove, ContainsKey and GetItem each run CheckKey first, so a null key throws
 * even where a missing key would give false or default(V). This differs from SpcfHashMapImpl,
 * which answers a null key with false or default. The caller's comparator is also kept on its own,
 * so Comparator and Clone see what was passed in, null included.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Sorted map over a SortedDictionary. Keys are ordered by the comparator given at creation,
    /// or else by their natural order with strings compared ordinally. A null key is rejected
    /// with SpcfNullPointerException. Add replaces and returns the old value, and a missing key
    /// gives default(V).
    /// </summary>
    [Serializable]
    public class SpcfTreeMapImpl<K, V> : SpcfTreeMap<K, V>
    {
        protected SortedDictionary<K, V> mThirdPartyMap;
        /// <summary>
        /// Holds the comparator exactly as given, null for the natural order, so Comparator()
        /// reports null rather than the decorator used in its place.
        /// </summary>
        private readonly ISpcfComparator<K> mComparator;

        #region Constructors

        public SpcfTreeMapImpl()
            : this((ISpcfComparator<K>)null)
        {
        }

        public SpcfTreeMapImpl(SpcfClass param1, SpcfClass param2)
            : this((ISpcfComparator<K>)null)
        {
            mTypeParameters = new SpcfClass[] { param1, param2 };
        }

        public SpcfTreeMapImpl(ISpcfComparator<K> c)
        {
            mComparator = c;
            // The assignment compiles because ISpcfComparator<K> is an IComparer<K>, so a caller's
            // comparator orders the dictionary directly.
            IComparer<K> comparer = c;
            if (comparer == null)
            {
                // With no comparator, SpcfNullCheckComparatorDecorator supplies the ordering in
                // its place.
                comparer = new SpcfNullCheckComparatorDecorator<K>();
            }
            mThirdPartyMap = new SortedDictionary<K, V>(comparer);
        }

        #endregion Constructors

        public SortedDictionary<K, V> ToSpecific()
        {
            return mThirdPartyMap;
        }

        #region SpcfTreeMap overrides

        public override V Add(K key, V val)
        {
            // The check comes before any dictionary call, so a null key gives
            // SpcfNullPointerException rather than the ArgumentNullException SortedDictionary
            // throws.
            CheckKey(key);
            V oldValue;
            // On a miss oldValue stays default(V). With int values, Add("a", 1) returns 0, then
            // Add("a", 2) returns 1, so a returned 0 cannot tell a new key from a stored 0.
            mThirdPartyMap.TryGetValue(key, out oldValue);
            mThirdPartyMap[key] = val;
            return oldValue;
        }

        public override V Remove(K key)
        {
            CheckKey(key);
            V oldValue;
            // The lookup and the removal are two tree searches, each O(log n); the lookup supplies
            // the value to return.
            if (!mThirdPartyMap.TryGetValue(key, out oldValue))
            {
                return default(V);
            }
            mThirdPartyMap.Remove(key);
            return oldValue;
        }

        public override void AddAll(SpcfMap<K, V> map)
        {
            SpcfParamValidator.CheckIsNotNull(map, "map");
            // Keys are added one by one through Add, so a null key in the source throws partway
            // and leaves the entries before it in this map.
            ISpcfIterator<K> keyIt = map.KeyList.Iterator;
            while (keyIt.HasNext())
            {
                K key = keyIt.Next();
                Add(key, map.GetItem(key));
            }
        }

        public override void Clear()
        {
            mThirdPartyMap.Clear();
        }

        public override SpcfTreeMap<K, V> Clone()
        {
            // The clone gets the same comparator, or null so it makes its own decorator, and
            // starts empty. The source keys are already distinct in that order, so Add cannot meet
            // a duplicate.
            SpcfTreeMapImpl<K, V> clone = new SpcfTreeMapImpl<K, V>(mComparator);
            foreach (KeyValuePair<K, V> entry in mThirdPartyMap)
            {
                clone.mThirdPartyMap.Add(entry.Key, entry.Value);
            }
            // Shared by reference with the original, as in Clone of the other collections.
            clone.mTypeParameters = mTypeParameters;
            return clone;
        }

        public override bool ContainsKey(K key)
        {
            // A null key throws here instead of returning false.
            CheckKey(key);
            return mThirdPartyMap.ContainsKey(key);
        }

        public override bool ContainsValue(V val)
        {
            // SortedDictionary has no index on values, so this scans every entry with the default
            // equality comparer.
            return mThirdPartyMap.ContainsValue(val);
        }

        public override V GetItem(K key)
        {
            CheckKey(key);
            V val;
            return mThirdPartyMap.TryGetValue(key, out val) ? val : default(V);
        }

        public override K FirstKey()
        {
            // Without this check First and Last would throw InvalidOperationException on an empty
            // key sequence instead of the portable SpcfNoSuchElementException.
            CheckNotEmpty();
            // Keys enumerate in ascending order under the comparer, so the first one is the
            // smallest.
            return mThirdPartyMap.Keys.First();
        }

        public override K LastKey()
        {
            CheckNotEmpty();
            // The key collection is not an IList, so Last walks every key, O(n).
            return mThirdPartyMap.Keys.Last();
        }

        /// <summary>
        /// The comparator given at creation, or null for the natural order.
        /// </summary>
        public override ISpcfComparator<K> Comparator()
        {
            return mComparator;
        }

        /// <summary>
        /// A read-only view over the live keys in ascending order.
        /// </summary>
        public override SpcfCollection<K> KeyList
        {
            get { return new SpcfCollectionReadOnlyImpl<K>(mThirdPartyMap.Keys); }
        }

        public override SpcfCollection<V> ValueList
        {
            // Values come out in the order of their keys.
            get { return new SpcfCollectionReadOnlyImpl<V>(mThirdPartyMap.Values); }
        }

        public override int Size
        {
            get { return mThirdPartyMap.Count; }
        }

        #endregion SpcfTreeMap overrides

        private void CheckKey(K key)
        {
            if (key == null)
            {
                throw new SpcfNullPointerException("A tree map key cannot be null.");
            }
        }

        private void CheckNotEmpty()
        {
            if (mThirdPartyMap.Count == 0)
            {
                throw new SpcfNoSuchElementException("The map is empty.");
            }
        }
    }
}
