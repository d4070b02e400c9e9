using System;
using System.Collections.Generic;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Hash map over a Dictionary, with the map semantics of the portable API: Add replaces the
    /// value of an existing key and returns the old one, and looking up or removing a key that is
    /// not there, a null key included, gives default(V) instead of throwing. A null key cannot be
    /// stored.
    /// </summary>
    [Serializable]
    public class SpcfHashMapImpl<K, V> : SpcfHashMap<K, V>
    {
        protected Dictionary<K, V> mThirdPartyMap;

        #region Constructors

        public SpcfHashMapImpl()
        {
            mThirdPartyMap = new Dictionary<K, V>();
        }

        public SpcfHashMapImpl(int initialCapacity)
        {
            try
            {
                mThirdPartyMap = new Dictionary<K, V>(initialCapacity);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public SpcfHashMapImpl(SpcfClass param1, SpcfClass param2)
            : this()
        {
            mTypeParameters = new SpcfClass[] { param1, param2 };
        }

        public SpcfHashMapImpl(int initialCapacity, SpcfClass param1, SpcfClass param2)
            : this(initialCapacity)
        {
            mTypeParameters = new SpcfClass[] { param1, param2 };
        }

        /// <summary>
        /// Copies the entries of the given dictionary.
        /// </summary>
        public SpcfHashMapImpl(IDictionary<K, V> thirdPartyDictionary)
        {
            SpcfParamValidator.CheckIsNotNull(thirdPartyDictionary, "thirdPartyDictionary");
            mThirdPartyMap = new Dictionary<K, V>(thirdPartyDictionary);
        }

        #endregion Constructors

        public IDictionary<K, V> ToSpecific()
        {
            return mThirdPartyMap;
        }

        #region SpcfMap overrides

        public override V Add(K key, V val)
        {
            if (key == null)
            {
                throw new SpcfNullPointerException("A hash map key cannot be null.");
            }
            V oldValue;
            mThirdPartyMap.TryGetValue(key, out oldValue);
            mThirdPartyMap[key] = val;
            return oldValue;
        }

        public override void AddAll(SpcfMap<K, V> map)
        {
            SpcfParamValidator.CheckIsNotNull(map, "map");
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

        public override bool ContainsKey(K key)
        {
            return key != null && mThirdPartyMap.ContainsKey(key);
        }

        public override bool ContainsValue(V val)
        {
            return mThirdPartyMap.ContainsValue(val);
        }

        public override V GetItem(K key)
        {
            V val;
            if (key == null || !mThirdPartyMap.TryGetValue(key, out val))
            {
                return default(V);
            }
            return val;
        }

        public override V Remove(K key)
        {
            V oldValue;
            if (key == null || !mThirdPartyMap.TryGetValue(key, out oldValue))
            {
                return default(V);
            }
            mThirdPartyMap.Remove(key);
            return oldValue;
        }

        /// <summary>
        /// A read-only view over the live keys.
        /// </summary>
        public override SpcfCollection<K> KeyList
        {
            get { return new SpcfCollectionReadOnlyImpl<K>(mThirdPartyMap.Keys); }
        }

        /// <summary>
        /// A read-only view over the live values, in the same order as KeyList.
        /// </summary>
        public override SpcfCollection<V> ValueList
        {
            get { return new SpcfCollectionReadOnlyImpl<V>(mThirdPartyMap.Values); }
        }

        public override int Size
        {
            get { return mThirdPartyMap.Count; }
        }

        public override SpcfHashMap<K, V> Clone()
        {
            SpcfHashMapImpl<K, V> clone = new SpcfHashMapImpl<K, V>(mThirdPartyMap);
            clone.mTypeParameters = mTypeParameters;
            return clone;
        }

        #endregion SpcfMap overrides
    }
}
