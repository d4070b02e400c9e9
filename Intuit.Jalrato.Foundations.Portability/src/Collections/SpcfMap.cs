using System;
using System.Collections;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Concurrency;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// The untyped members ContainsKeyObject, GetItemAsObject and Size let Equals compare maps with
    /// different type arguments through ISpcfMap.
    /// </summary>
    [Serializable]
    public abstract class SpcfMapIterable<K, V> : IEnumerable<SpcfPair<K, V>>, System.Collections.IEnumerable, ISpcfMap
    {
        abstract public ISpcfIterator<SpcfPair<K, V>> Iterator { get; }
        abstract public System.Boolean ContainsKeyObject(System.Object key);
        abstract public System.Object GetItemAsObject(System.Object key);
        abstract public System.Int32 Size { get; }

        /// <summary>
        /// Enumeration goes through Iterator, which SpcfMap builds as a new list on each call.
        /// </summary>
        virtual public System.Collections.Generic.IEnumerator<SpcfPair<K, V>> GetEnumerator()
        {
            return Iterator;
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<SpcfPair<K, V>>)this).GetEnumerator();
        }
    }

    [Serializable]
    abstract public class SpcfMap<K, V> : SpcfMapIterable<K, V>, ISpcfParameterizedType
    {
        private const long serialVersionUID = 2238419012339179338L;

        abstract public V Add(K key, V val);
        abstract public void AddAll(SpcfMap<K, V> map);
        abstract public void Clear();
        abstract public System.Boolean ContainsKey(K key);
        abstract public System.Boolean ContainsValue(V val);
        abstract public V GetItem(K key);
        abstract public V Remove(K key);
        abstract public SpcfCollection<K> KeyList { get; }
        abstract public SpcfCollection<V> ValueList { get; }
        abstract public override System.Int32 Size { get; }

        /// <summary>
        /// A key that cannot be cast to K gives false rather than an exception, so maps with
        /// different key types compare unequal.
        /// </summary>
        public override bool ContainsKeyObject(object key)
        {
            try
            {
                return ContainsKey((K)key);
            }
            catch (System.InvalidCastException e)
            {
                e.ToString();
                return false;
            }
        }
        /// <summary>
        /// A failed cast returns null, so a null result does not distinguish a wrong key type, a
        /// missing key and a stored null.
        /// </summary>
        public override object GetItemAsObject(object key)
        {
            try
            {
                return GetItem((K)key);
            }
            catch (System.InvalidCastException e)
            {
                e.ToString();
                return null;
            }
        }

        /// <summary>
        /// Maps are equal when their sizes match and every key here is in the other map with an
        /// equal value; a null value matches only null. With equal sizes, that also makes the key
        /// sets the same.
        /// </summary>
        public override System.Boolean Equals(System.Object o)
        {
            if (o == null) return false;
            else if (!(o is ISpcfMap)) return false;
            else
            {
                var m = (ISpcfMap)o;
                if (this == m)
                    return true;
                if (Size != m.Size)
                    return false;

                SpcfCollection<K> keys = KeyList;
                ISpcfIterator<K> i = keys.Iterator;
                try
                {
                    while (i.HasNext())
                    {
                        K key = i.Next();
                        if (!m.ContainsKeyObject(key))
                        {
                            return false;
                        }
                        // Values are compared with this map's value's Equals.
                        if (GetItem(key) == null && m.GetItemAsObject(key) != null) return false;

                        if (GetItem(key) != null && !GetItem(key).Equals(m.GetItemAsObject(key)))
                        {
                            return false;
                        }
                    }
                }
                catch (SpcfNoSuchElementException e)
                {
                    // return false here because two collections cannot
                    // possibly be equal if there are an unequal # of elements
                    // in them
                    e.ToString();
                    return false;
                }
                catch (SpcfConcurrentModificationException e)
                {
                    // return false here because it obviously isn't a match if
                    // the underlying collections of keys were modified
                    // in the middle of checking
                    e.ToString();
                    return false;
                }
                catch (SpcfArgumentNullException e)
                {
                    // return false here because two collections cannot
                    // possibly be equal if there are an unequal # of elements
                    // in them
                    e.ToString();
                    return false;
                }
                catch (SpcfIllegalArgumentException e)
                {
                    // return false here because two collections cannot
                    // possibly be equal if there are an unequal # of elements
                    // in them
                    e.ToString();
                    return false;
                }
                return true;
            }
        }

        /// <summary> Returns a String representation of this Map.  The String representation
        /// consists of a list of the Map's (key,value) bindings in the order in
        /// which the map's keySet iterator returns them.  Adjacent (key,value)
        /// bindings are separated from each other by the String, ", " (a comma
        /// followed by a space).  Each (key,value) binding in the list is
        /// represented by a _key String followed by an equals character followed by
        /// a value representation.
        /// 
        /// If an object that is contained in the Map is an _arbitrary object rather
        /// than null, this method will use the toString method on that
        /// _arbitrary object in order to retrieve the string representation for
        /// that object.  This method is not available on _primitive
        /// values, so for instances of Map objects that contain _primitive values
        /// such as Strings or Integers, the results of toString will be used.
        /// 
        /// This method's _output should not be depended upon for any technical
        /// _output _operations.
        /// 
        /// </summary>
        /// <returns> a String representation of this Map
        /// </returns>
        public override System.String ToString()
        {
            // Example: keys a and b with values 1 and null give "{a=1, b=null}", and an empty map
            // gives "{}". Order follows KeyList.
            SpcfStringBuilder sb = SpcfFactory.Instance.CreateStringBuilder();
            sb.Append("{");
            SpcfCollection<K> keyList = KeyList;
            ISpcfIterator<K> itr = keyList.Iterator;
            bool hasNext = itr.HasNext();
            while (hasNext)
            {
                K key = itr.Next();
                V value = GetItem(key);
                // A key or value that is this map prints as "(this Map)", so a self-reference
                // cannot recurse without end.
                sb.Append(((object)key == this ? "(this Map)" :
                                            (key == null ? "null" : key.ToString())));
                sb.Append("=");
                sb.Append(((object)value == this ? "(this Map)" :
                                            (value == null ? "null" : value.ToString())));
                // Reading ahead puts the separator only between entries, never after the last one.
                hasNext = itr.HasNext();
                if (hasNext)
                    sb.Append(", ");
            }
            sb.Append("}");
            return sb.ToString();
        }

        /// <summary>
        /// Sum of the value hash codes only; keys do not contribute and an empty map gives 0. Equal
        /// maps hold equal values, so their hashes agree. The sum wraps on overflow in the default
        /// unchecked context.
        /// </summary>
        public override System.Int32 GetHashCode()
        {
            int result = 0;
            SpcfCollection<K> keyList = KeyList;
            ISpcfIterator<K> itr = keyList.Iterator;
            while (itr.HasNext())
            {
                K key = itr.Next();
                V value = GetItem(key);
                if (value != null)
                    result += value.GetHashCode();
            }
            return result;
        }

        /// <summary> Check whether this map is empty.</summary>
        /// <returns> True if this map is empty, otherwise it returns false.
        /// 
        /// </returns>
        virtual public System.Boolean IsEmpty()
        {
            return (Size == 0);
        }

        /// <summary>Type parameters</summary>
        virtual public SpcfClass[] TypeParams
        {
            get
            {
                return mTypeParameters;
            }

            set
            {
                mTypeParameters = value;
            }
        }

        public SpcfMap() { }

        /// <summary>
        /// Builds a new list of key/value pairs on every access. Iteration therefore sees the
        /// values present at that moment, and each access costs a full pass over the keys.
        /// </summary>
        public override ISpcfIterator<SpcfPair<K, V>> Iterator
        {
            get
            {
                SpcfCollection<SpcfPair<K, V>> list = SpcfFactory.Instance.CreateArrayList<SpcfPair<K, V>>();
                SpcfCollection<K> keyList = KeyList;
                ISpcfIterator<K> itr = keyList.Iterator;
                while (itr.HasNext())
                {
                    K key = itr.Next();
                    V val = GetItem(key);
                    SpcfPair<K, V> pair = new SpcfPair<K, V>(key, val);
                    list.Add(pair);
                }
                return list.Iterator;
            }
        }
        protected SpcfClass[] mTypeParameters;
    }
}
