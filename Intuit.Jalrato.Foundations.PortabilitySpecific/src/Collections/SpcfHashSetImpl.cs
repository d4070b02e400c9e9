/*
 * Implements SpcfHashSet<T> on a Dictionary whose keys are NullableKey<T> wrappers around the
 * elements, with unused null values. The wrapper lets a null element be stored even though
 * Dictionary rejects null keys. NullableKeyEqualityComparer makes lookups compare the wrapped
 * values rather than the wrapper objects. Every operation wraps its argument in a fresh key before
 * touching the dictionary, and iteration unwraps the keys again through NullableKeyEnumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;




namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    [Serializable]
    public class SpcfHashSetImpl<T> : SpcfHashSet<T>
    {
        /// <summary>
        /// Each key must be a NullableKey&lt;T&gt;, because the comparer casts every key it sees to
        /// that type.
        /// </summary>
        private Dictionary<object, object> mThirdPartySet;

        public SpcfHashSetImpl()
        {
            mThirdPartySet = new Dictionary<object, object>(10, new NullableKeyEqualityComparer<T>());
        }

        public SpcfHashSetImpl(SpcfClass typeParam)
        {
            mTypeParameters = new SpcfClass[] { typeParam };
            mThirdPartySet = new Dictionary<object, object>(10, new NullableKeyEqualityComparer<T>());
        }

        public SpcfHashSetImpl(SpcfCollection<T> c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "collection is null");

            // No capacity is given here; AddAll then fills the set, and duplicates in c collapse
            // to one entry.
            mThirdPartySet = new Dictionary<object, object>(new NullableKeyEqualityComparer<T>());
            AddAll(c);
        }

        public SpcfHashSetImpl(int initialCapacity)
        {
            mThirdPartySet = new Dictionary<object, object>(initialCapacity, new NullableKeyEqualityComparer<T>());
        }

        public SpcfHashSetImpl(int initialCapacity, SpcfClass typeParam)
        {
            try
            {
                mTypeParameters = new SpcfClass[] { typeParam };
                mThirdPartySet = new Dictionary<object, object>(initialCapacity, new NullableKeyEqualityComparer<T>());
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Takes the dictionary as it is, after checking that every key is a NullableKey&lt;T&gt;.
        /// The comparer the dictionary was built with stays in use, which is why Clone passes the
        /// source comparer along.
        /// </summary>
        protected SpcfHashSetImpl(Dictionary<object, object> hashSet)
        {
            SpcfParamValidator.CheckIsNotNull(hashSet, "hashSet is null");
            foreach (object key in hashSet.Keys)
            {
                if (key == null || !(key is NullableKey<T>))
                {
                    throw new SpcfIllegalArgumentException("Key is not the expected object of Nullable<T> type.");
                }
            }
            mThirdPartySet = hashSet;
        }

        public override bool Add(T o)
        {
            bool result = false;
            NullableKey<T> key = new NullableKey<T>(o);
            // ContainsKey is checked first because Dictionary.Add throws on a duplicate key. An
            // element already present, including a second null, returns false and leaves the set
            // unchanged.
            if (!mThirdPartySet.ContainsKey(key))
            {
                mThirdPartySet.Add(key, null);
                result = true;
            }
            return result;
        }

        public override bool AddAll(SpcfCollection<T> c)
        {
            SpcfParamValidator.CheckIsNotNull(c, "collection is null");
            bool result = false;
            try
            {
                // Any InvalidOperationException raised while enumerating c and adding its elements
                // is rethrown as SpcfConcurrentModificationException.
                foreach (T obj in c)
                    if (Add(obj))
                        result = true;
            }
            catch (InvalidOperationException e)
            {
                throw new SpcfConcurrentModificationException(e);
            }
            return result;
        }

        public override SpcfHashSet<T> Clone()
        {
            // Copies all entries into a new dictionary with the same comparer; the NullableKey
            // wrappers and the elements they hold are shared, not cloned.
            Dictionary<object, object> cloned = new Dictionary<object, object>(mThirdPartySet, mThirdPartySet.Comparer);
            return new SpcfHashSetImpl<T>(cloned);
        }

        // Test for membership of the specified object obj in this set.
        public override bool Contains(T obj)
        {
            // The lookup succeeds even though the key is a new wrapper, because the comparer
            // hashes and compares the wrapped Value.
            return mThirdPartySet.ContainsKey(new NullableKey<T>(obj));
        }

        // Removes the specified element from this set if it is present. Returns true if this set contained the element (or equivalently,
        // if this set changed as a result of the call).
        public override bool Remove(T obj)
        {
            return mThirdPartySet.Remove(new NullableKey<T>(obj));
        }

        public override void Clear()
        {
            mThirdPartySet.Clear();
        }

        public override int Size
        {
            get { return mThirdPartySet.Count; }
        }

        public override ISpcfIterator<T> Iterator
        {
            // Elements come out in the dictionary's enumeration order, unwrapped from their keys.
            get { return new SpcfIteratorImpl<T>(new NullableKeyEnumerator<T>(mThirdPartySet.GetEnumerator())); }
        }

        // Implementations of .NET IEnumerable
        public IEnumerator<T> GetEnumerator()
        {
            // Returns the same unwrapping iterator as Iterator, so foreach over the set yields the
            // raw elements.
            return Iterator;
        }

        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray(this);
        }

        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        //NullableKeyEnumerable : IEnumerator, usded to iterate the element in the underlying dictionary
        protected class NullableKeyEnumerator<U> : IEnumerator<U>
        {
            /// <summary>
            /// Wraps the dictionary's pair enumerator: Current unwraps the key's Value, and
            /// MoveNext, Reset and Dispose pass straight through.
            /// </summary>
            private IEnumerator<KeyValuePair<object, object>> it;
            protected internal NullableKeyEnumerator(IEnumerator<KeyValuePair<object, object>> it)
            {
                this.it = it;
            }

            public U Current
            {
                get { return ((NullableKey<U>)it.Current.Key).Value; }
            }

            public void Dispose()
            {
                it.Dispose();
            }

            object IEnumerator.Current
            {
                get { return ((NullableKey<U>)it.Current.Key).Value; }
            }

            public bool MoveNext()
            {
                return it.MoveNext();
            }

            public void Reset()
            {
                it.Reset();
            }
        }


        [Serializable]
        protected class NullableKeyEqualityComparer<V> : IEqualityComparer<object>
        {
            /// <summary>
            /// This is the hash used for a null element of a reference type, so every null is
            /// placed in the same bucket.
            /// </summary>
            protected int sHashConst = 65535;

            /// <summary>
            /// Evaluated once for each comparer. For value types, GetHashCode is called on Value
            /// directly, without a null test.
            /// </summary>
            private bool isValueType = typeof(V).IsValueType;
            public bool Equals(object x, object y)
            {
                // Casts both arguments to NullableKey<V>. Two null Values compare equal through
                // EqualityComparer<V>.Default, which is how Contains(null) finds a stored null.
                NullableKey<V> key0 = (NullableKey<V>)x;
                NullableKey<V> key1 = (NullableKey<V>)y;

                return EqualityComparer<V>.Default.Equals(key0.Value, key1.Value);
            }

            public int GetHashCode(object obj)
            {
                NullableKey<V> key = (NullableKey<V>)obj;
                if (isValueType)
                {
                    return key.Value.GetHashCode();
                }
                else
                {
                    return key.Value == null ? sHashConst : key.Value.GetHashCode();
                }
            }
        }

        /// <summary>
        /// Does not override Equals or GetHashCode, so a dictionary can match it only through
        /// NullableKeyEqualityComparer.
        /// </summary>
        [Serializable]
        protected class NullableKey<U>
        {
            public NullableKey(U u)
            {
                this.u = u;
            }

            public U Value
            {
                get
                {
                    return u;
                }
            }

            private U u;
        }
    }
}
