/*
 * Keeps a key-value map that remembers the order in which keys were first added. An
 * SpcfHashMapImpl answers lookups, containment and size, while two parallel linked lists hold the
 * keys and values in that order. Add and Remove update all three structures together, and a value
 * node is found by walking both lists in step to the key's position. Equality and hashing take the
 * order into account, and AddAll applies its changes to a clone before taking over the clone's
 * structures.
 */
using System;
using System.Collections.Generic;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	[Serializable]
	public class SpcfLinkedHashMapImpl<K,V> : SpcfLinkedHashMap<K,V>
	{
		/// <summary>
		/// Multiplies the running key and value sums in GetHashCode, so the same entries in a
		/// different order usually give a different hash.
		/// </summary>
		const int HASH_CONST = 31; // This should be a prime.
		/// <summary>
		/// mKeyList and mValueList are parallel: the node at position n in each belongs to the same
		/// entry. Every mutator must change both lists together with mHashMap, or FindValueNode
		/// returns the wrong value.
		/// </summary>
		protected SpcfHashMapImpl<K,V> mHashMap;
		protected LinkedList<K> mKeyList;
		protected LinkedList<V> mValueList;

		public SpcfLinkedHashMapImpl()
			: this(10)
		{ }

		public SpcfLinkedHashMapImpl(SpcfClass param1, SpcfClass param2)
			: this(10)
		{
			this.mTypeParameters = new SpcfClass[2] { param1, param2 };
		}

		public SpcfLinkedHashMapImpl(int initialCapacity)
		{
			this.mHashMap = new SpcfHashMapImpl<K,V>(initialCapacity);
			this.mKeyList = new LinkedList<K>();
			this.mValueList = new LinkedList<V>();
		}

		public SpcfLinkedHashMapImpl(int initialCapacity, SpcfClass param1, SpcfClass param2)
		{
			this.mTypeParameters = new SpcfClass[2] { param1, param2 };
			this.mHashMap = new SpcfHashMapImpl<K,V>(initialCapacity);
			this.mKeyList = new LinkedList<K>();
			this.mValueList = new LinkedList<V>();
		}

		/// <summary>
		/// The order comes from enumerating the dictionary's Keys, and each value is read through
		/// the indexer. An InvalidOperationException from that enumeration is rethrown as
		/// SpcfConcurrentModificationException.
		/// </summary>
		public SpcfLinkedHashMapImpl(IDictionary<K, V> thirdPartyDictionary)
		{
			SpcfParamValidator.CheckIsNotNull(thirdPartyDictionary, "thirdPartyDictionary");
			this.mHashMap = new SpcfHashMapImpl<K, V>(thirdPartyDictionary);
			this.mKeyList = new LinkedList<K>();
			this.mValueList = new LinkedList<V>();
			try
			{
                foreach (K key in thirdPartyDictionary.Keys)
                {
                    this.mKeyList.AddLast(key);
                    this.mValueList.AddLast(thirdPartyDictionary[key]);
                }
            }
            catch (InvalidOperationException exc)
            {
                throw new SpcfConcurrentModificationException(exc);
            }
        }

        // Copy constructor.
        protected SpcfLinkedHashMapImpl(SpcfLinkedHashMapImpl<K,V> toCopy)
		{
			SpcfParamValidator.CheckIsNotNull(toCopy, "toCopy");
			// New LinkedList instances are built from the source lists, so later adds or removes
			// on either map leave the other's order unchanged.
			this.mHashMap = (SpcfHashMapImpl<K,V>)toCopy.mHashMap.Clone();
			this.mKeyList = new LinkedList<K>(toCopy.mKeyList);
			this.mValueList = new LinkedList<V>(toCopy.mValueList);
		}

		#region Public Members

		/// <summary>
		/// If an exception escapes partway through, this map is unchanged, because the fields are
		/// replaced only after every pair has been added to the clone.
		/// </summary>
		public override void AddAll(SpcfMap<K, V> map)
		{
			SpcfParamValidator.CheckIsNotNull(map, "map");
			try
			{
				SpcfLinkedHashMapImpl<K,V> tempHashMap = (SpcfLinkedHashMapImpl<K,V>)this.Clone();
				SpcfCollection<K> keyList = map.KeyList;
				SpcfCollection<V> valueList = map.ValueList;
				SpcfParamValidator.CheckIsNotNull(keyList, "keyList");
				SpcfParamValidator.CheckIsNotNull(valueList, "valueList");
				ISpcfIterator<K> keyIt = keyList.Iterator;
				ISpcfIterator<V> valueIt = valueList.Iterator;
				SpcfParamValidator.CheckIsNotNull(keyIt, "keyIt");
				SpcfParamValidator.CheckIsNotNull(valueIt, "valueIt");

				// Keys and values are paired by position and the loop stops when the shorter
				// iterator ends. For example, adding {a, b} to a map that already holds b replaces
				// b's value in place and appends a.
				while (keyIt.HasNext() && valueIt.HasNext())
				{
					tempHashMap.Add(keyIt.Next(), valueIt.Next());
				}

				this.mHashMap = tempHashMap.mHashMap;
				this.mKeyList = tempHashMap.mKeyList;
				this.mValueList = tempHashMap.mValueList;
			}
			catch (NotSupportedException exc)
			{
				throw new SpcfUnsupportedOperationException(exc);
			}
			catch (ArgumentNullException exc)
			{
				throw new SpcfNullPointerException(exc);
			}
		}

		/// <summary>
		/// A new key goes to the end of both lists; a key already present keeps its place and only
		/// its value node is updated.
		/// </summary>
		public override V Add(K key, V val)
		{
			// Presence is checked before Add because the old value Add returns cannot tell an
			// absent key from one mapped to default(V).
			bool replace = this.mHashMap.ContainsKey(key);
			V oldValue = this.mHashMap.Add(key, val);
			if (!replace)
			{
				this.mKeyList.AddLast(key);
				this.mValueList.AddLast(val);
			}
			else
			{
				// FindValueNode walks the lists from the start, so replacing a value costs time
				// proportional to the key's position.
				FindValueNode(key).Value = val;
			}
			return oldValue;
		}

		public override V Remove(K key)
		{
			// An absent key gives default(V), the same result as removing a key mapped to
			// default(V).
			if (!this.mHashMap.ContainsKey(key))
			{
				return default(V);
			}
			// The value node must be found before the key is removed, because FindValueNode
			// matches nodes by position in both lists.
			LinkedListNode<V> valueNode = FindValueNode(key);
			this.mKeyList.Remove(key);
			this.mValueList.Remove(valueNode);
			return this.mHashMap.Remove(key);
		}

		/// <summary>
		/// The value node at the same position as the key's node in mKeyList.
		/// </summary>
		private LinkedListNode<V> FindValueNode(K key)
		{
			// Returns null when the key is absent; Add and Remove call this method only after
			// ContainsKey has returned true.
			EqualityComparer<K> comparer = EqualityComparer<K>.Default;
			LinkedListNode<V> valueIt = this.mValueList.First;
			for (LinkedListNode<K> keyIt = this.mKeyList.First; keyIt != null; keyIt = keyIt.Next, valueIt = valueIt.Next)
			{
				if (comparer.Equals(keyIt.Value, key))
				{
					return valueIt;
				}
			}
			return null;
		}

		public override void Clear()
        {
			this.mHashMap.Clear();
			this.mKeyList.Clear();
			this.mValueList.Clear();
		}

		public override SpcfHashMap<K, V> Clone()
		{
			return new SpcfLinkedHashMapImpl<K,V>(this);
		}

		public override bool ContainsKey(K key)
		{
			return this.mHashMap.ContainsKey(key);
		}

		public override bool ContainsValue(V val)
        {
			return this.mHashMap.ContainsValue(val);
		}

		public override bool Equals(object o)
		{
			if (o == null)
			{
				return false;
			}
			// Convert.
			SpcfLinkedHashMapImpl<K,V> linkedHashMap = o as SpcfLinkedHashMapImpl<K,V>; // These checks are to make the implementation more efficient.
			// Only a SpcfLinkedHashMapImpl<K,V> can compare equal, so another map type with the
			// same entries gives false.
			if (linkedHashMap == null)
			{
				return false;
			}
			if (object.ReferenceEquals(this, linkedHashMap))
			{
				return true;
			}
			if (!this.mHashMap.Equals(linkedHashMap.mHashMap))
			{
				return false;
			}
			if (this.mKeyList.Count != linkedHashMap.mKeyList.Count)
			{
				return false;
			}
			if (this.mValueList.Count != linkedHashMap.mValueList.Count)
			{
				return false; // This should never happened becuase the size check was performed
							  // on the hash.
			}
			// Iterate.
			LinkedListNode<K> keyIt = this.mKeyList.First;
			LinkedListNode<V> valueIt = this.mValueList.First;
			LinkedListNode<K> otherKeyIt = linkedHashMap.mKeyList.First;
			LinkedListNode<V> otherValueIt = linkedHashMap.mValueList.First;
			while (keyIt != null && valueIt != null) // These two should be the same but we left it in case it changes someday.
			{
				if (!(keyIt.Value.Equals(otherKeyIt.Value)))
				{
					return false;
				}
				// A null value matches only a null value; when both are null, the comparison moves
				// on to the next pair.
				if ((valueIt.Value == null) && (otherValueIt.Value != null))
					return false;
				if ((valueIt.Value != null) && !(valueIt.Value.Equals(otherValueIt.Value)))
				{
					return false;
				}
				keyIt = keyIt.Next;
				valueIt = valueIt.Next;
				otherKeyIt = otherKeyIt.Next;
				otherValueIt = otherValueIt.Next;
			}
			return true;
		}

		/// <summary>
		/// With keys whose hashes are 1 then 2, keyHash is (1*31+2)*31 = 1023; in the reverse order
		/// it is (2*31+1)*31 = 1953.
		/// </summary>
		public override int GetHashCode()
		{
			// Get the hash.
			int hash = this.mHashMap.GetHashCode();
			// Iterate.
			int keyHash = 0;
			int valueHash = 0;
			LinkedListNode<K> keyIt = this.mKeyList.First;
			for (LinkedListNode<V> valueIt = this.mValueList.First; keyIt != null && valueIt != null; keyIt = keyIt.Next, valueIt = valueIt.Next)
			{
				keyHash += keyIt.Value.GetHashCode();
				// A null value has no GetHashCode, so it contributes zero to the hash.
				valueHash += (valueIt.Value == null) ? 0 : valueIt.Value.GetHashCode();
				keyHash *= HASH_CONST;
				valueHash *= HASH_CONST;
			}
			// Return.
			return (hash ^ keyHash ^ valueHash);
		}

		public override V GetItem(K key)
		{
			return this.mHashMap.GetItem(key);
		}

		public override SpcfCollection<K> KeyList
        {
			get
			{
				// Each read builds a new read-only wrapper over the key list, so keys come back in
				// insertion order.
				return new SpcfCollectionReadOnlyImpl<K>(this.mKeyList);
			}
		}

		public override int Size
        {
			get
			{
				// The count comes from mHashMap, which holds one entry per key.
				return this.mHashMap.Size;
			}
		}

		public override SpcfCollection<V> ValueList
        {
			get
			{
				return new SpcfCollectionReadOnlyImpl<V>(this.mValueList);
			}
		}

		/// <summary>
		/// Returns the hash map as an IDictionary<K,V>.
		/// </summary>
		public IDictionary<K, V> ToSpecific()
		{
			// The result comes from mHashMap alone, so the linked lists play no part in it.
			return this.mHashMap.ToSpecific();
		}
		#endregion
	} // LinkedHashMap
} // namespace
