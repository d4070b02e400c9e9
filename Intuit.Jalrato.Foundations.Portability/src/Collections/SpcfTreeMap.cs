using System;



namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// This is a class that stores a map of objects that are identified by
	/// a key. The map is maintained in order of the key.
	/// </summary>
	[Serializable]
	public abstract class SpcfTreeMap<K, V> : SpcfMap<K, V>, ISpcfCloneable<SpcfTreeMap<K, V>>
	{

	  private const long serialVersionUID = 3047154806865554040L;

	  public SpcfTreeMap()
	  {
	  }

	  /// <summary>
	  /// 
	  /// Associates the specified value with the specified key in this map.
	  /// If the map previously contained a mapping for this key, the old
	  /// value is replaced by the specified value. 
	  /// 
	  /// </summary>
	  /// <param name="key"> key with which the specified value is to be associated.
	  /// </param>
	  /// <param name="val"> value to be associated with the specified key.
	  /// </param>
	  /// <returns>
	  /// previous value associated with specified key, or
	  /// <tt>null</tt> if there was no mapping for key.  A
	  /// <tt>null</tt> return can also indicate that the map
	  /// previously associated <tt>null</tt> with the specified
	  /// key.  
	  /// </returns>
	  public abstract override V Add(K key, V val);

	  /// <summary>
	  /// 
	  /// Removes the mapping for this key from this map if it is present.
	  /// </summary>
	  /// <param name="key">
	  /// key whose mapping is to be removed from the map.
	  /// </param>
	  /// <returns>
	  /// previous value associated with specified key, or
	  /// <tt>null</tt> if there was no mapping for key.  A
	  /// <tt>null</tt> return can also indicate that the map
	  /// previously associated <tt>null</tt> with the specified
	  /// key.  
	  /// </returns>
	  public abstract override V Remove(K key);

	  /// <summary>
	  /// 
	  /// Copies all of the mappings from the specified map to this map
	  /// 
	  /// </summary>
	  /// <param name="map"> mappings to be stored in this map.
	  /// </param>
	  public abstract override void AddAll(SpcfMap<K, V> map);

	  /// <summary>
	  /// 
	  /// Removes all mappings from this map.
	  /// </summary>
	  public abstract override void Clear();

	  /// <summary>
	  /// Typed as SpcfTreeMap through ISpcfCloneable, so callers get the map type back without a
	  /// cast.
	  /// </summary>
	  public abstract SpcfTreeMap<K, V> Clone();

	  /// <summary>
	  /// <p>Returns <tt>true</tt> if this map contains a mapping for the specified
	  /// key. More formally, returns <tt>true</tt> if and only if
	  /// this map contains at a mapping for a key <tt>k</tt> such that
	  /// <tt>(keye==null ? k==null : keye.equals(k))</tt>.  (There can be
	  /// at most one such mapping.)</p>
	  /// </summary>
	  /// <param name="key">
	  /// key whose presence in this Map is to be tested.
	  /// </param>
	  /// <returns>
	  /// <tt>true</tt> if this map contains a mapping for the specified
	  /// key.
	  /// </returns>
	  public abstract override bool ContainsKey(K key);

	  /// <summary>
	  /// Returns <tt>true</tt> if this map maps one or more keys to the
	  /// specified value.  More formally, returns <tt>true</tt> if and only if
	  /// this map contains at least one mapping to a value <tt>v</tt> such that
	  /// <tt>(valuee==null ? v==null : valuee.equals(v))</tt>.  This operation
	  /// will probably require time linear in the Map size for most
	  /// implementations of the <tt>Map</tt> interface.
	  /// </summary>
	  /// <param name="val">
	  /// value whose presence in this Map is to be tested.
	  /// </param>
	  /// <returns>
	  /// <tt>true</tt> if this map maps one or more keys to the
	  /// specified value.
	  /// </returns>
	  public abstract override bool ContainsValue(V val);

	  /// <summary>
	  /// Returns the value to which this map maps the specified key.  Returns
	  /// <tt>null</tt> if the map contains no mapping for this key.  A return
	  /// value of <tt>null</tt> does not <i>necessarily</i> indicate that the
	  /// map contains no mapping for the key; it's also possible that the map
	  /// explicitly maps the key to <tt>null</tt>.  The <tt>containsKey</tt>
	  /// operation may be used to distinguish these two cases.
	  /// </summary>
	  /// <param name="key">
	  /// key whose associated value is to be returned.
	  /// </param>
	  /// <returns>
	  /// the value to which this map maps the specified key.
	  /// </returns>
	  public abstract override V GetItem(K key);

	  /// <summary>
	  /// Used to retrieve the first key in the map
	  /// </summary>
	  /// <returns> the key at the begining of the map </returns>
	  public abstract K FirstKey();

	  /// <summary>
	  /// Used to retrieve the last key in the map
	  /// </summary>
	  /// <returns> the key at the end of the map </returns>
	  public abstract K LastKey();

	  /// <summary>
	  /// Return the comparator used to order the keys in this SpcfTreeMap, or <tt>null</tt>
	  /// if this map uses the {@link Comparable natural ordering} of its
	  /// keys.
	  /// </summary>
	  /// <returns> the comparator used to order the keys in this map, or
	  /// <tt>null</tt> if this map uses the natural ordering
	  /// of its keys. </returns>
	  public abstract ISpcfComparator<K> Comparator();

	  /// <summary>
	  /// Returns a list of all the keys stored in this map.
	  /// </summary>
	  /// <returns>
	  /// List of the keys contained in this map.
	  /// </returns>
	  public abstract override SpcfCollection<K> KeyList {get;}

	  /// <summary>
	  /// Returns a list of all the values stored in this map.
	  /// </summary>
	  /// <returns>
	  /// List of the values contained in this map.
	  /// </returns>
	  public abstract override SpcfCollection<V> ValueList {get;}

	  /// <summary>
	  /// Returns the number of key-value mappings in this map.
	  /// </summary>
	  /// <returns> the number of key-value mappings in this map. </returns>
	  public abstract override int Size {get;}

	  /// <summary>
	  /// Instantiates a SpcfTreeMap&lt;K, V&gt;
	  /// </summary>
	  public static SpcfTreeMap<L, W> CreateInstance<L, W>()
	  {
		// No comparator is supplied, so Comparator() returns null and keys use their natural
		// ordering. Keys must then be comparable, or ordering fails in the implementation. The
		// method declares its own L and W, so the class's K and V do not constrain the call.
		return SpcfFactory.Instance.CreateTreeMap<L, W>();
	  }

	  /// <summary>
	  /// Instantiates a SpcfTreeMap&lt;K, V&gt; with the key and value that are supplied
	  /// </summary>
	  public static SpcfTreeMap<L, W> CreateInstance<L, W>(Reflect.SpcfClass param1, Reflect.SpcfClass param2)
	  {
		// param1 describes the key class and param2 the value class. The factory passes them on to
		// the map it builds.
		return SpcfFactory.Instance.CreateTreeMap<L, W>(param1, param2);
	  }

	  /// <summary>
	  /// Instantiates a SpcfTreeMap&lt;K, V&gt; with with the comparator implementation
	  /// that compares the key Objects
	  /// </summary>
	  public static SpcfTreeMap<L, W> CreateInstance<L, W>(ISpcfComparator<L> c)
	  {
		// The comparator decides key order and key identity for FirstKey, LastKey and ContainsKey.
		// Comparator() later returns it.
		return SpcfFactory.Instance.CreateTreeMap<L, W>(c);
	  }
	}
}
