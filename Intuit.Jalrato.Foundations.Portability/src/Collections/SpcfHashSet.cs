using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
  /// <exclude/>
  /// <summary>Jalrato Portability Wrapper implementation of the ADT class HashSet</summary>
  /// <remarks>
  /// This class created a wrapper around the corresponding 'HashSet' ADT in target 
  /// platforms like Java.
  /// </remarks>
  [Serializable]
  public abstract class SpcfHashSet<T> : SpcfSet<T>, ISpcfCloneable<SpcfHashSet<T>>
  {
    /// <summary>
    /// Generated serial version UID
    /// </summary>
    private const long serialVersionUID = 7120980317568350288L;

    #region Constructors

    /// <summary>
    /// Creates and returns a default SpcfHashSet
    /// </summary>
    public static SpcfHashSet<S> CreateInstance<S> ()
    {
      // Each platform factory decides which concrete hash set is returned; this abstract type is
      // never built directly.
      return SpcfFactory.Instance.CreateHashSet<S> ();
    }

    /// <summary>
    /// Creates and returns a default SpcfHashSet, given a type parameter
    /// </summary>
		/// <param name="typeParam"> 
    /// The type of the elements which will be stored in the list 
    /// </param>
    public static SpcfHashSet<S> CreateInstance<S> (SpcfClass typeParam)
    {
			// The type parameter lets the platform side know the element type at run time.
			return SpcfFactory.Instance.CreateHashSet<S> (typeParam);
    }

    /// <summary>
    /// Creates and returns a SpcfHashSet, given an initial capacity
    /// </summary>
    /// <param name="initialCapacity"> 
		/// The initial capacity of the hash set 
    /// </param>
    public static SpcfHashSet<S> CreateInstance<S> (int initialCapacity)
    {
			// The capacity is only passed on to the platform set; its range is not checked here.
			return SpcfFactory.Instance.CreateHashSet<S> (initialCapacity);
    }

    /// <summary>
    /// Creates and returns a SpcfHashSet, given an initial capacity and type parameter
    /// </summary>
		/// <param name="initialCapacity"> 
    /// The initial capacity of the hash set 
    /// </param>
		/// <param name="typeParam"> 
    /// The type of the elements which will be stored in the hash set 
    /// </param>
    public static SpcfHashSet<S> CreateInstance<S> (int initialCapacity, SpcfClass typeParam)
    {
			// The capacity is passed on unchecked, together with the run-time element type.
			return SpcfFactory.Instance.CreateHashSet<S> (initialCapacity ,typeParam);
    }

    /// <summary>
    /// Creates and returns a SpcfHashSet containing the given collection
    /// </summary>
    /// <param name="c"> 
		/// The collection whose element will form the initial hash set 
    /// </param>
    public static SpcfHashSet<S> CreateInstance<S> (SpcfCollection<S> c)
    {
      // Builds the set from c's elements through the factory, so duplicates in c collapse
      // according to the platform set.
      return SpcfFactory.Instance.CreateHashSet<S> (c);
    }
    #endregion

    #region Implementation  Methods

    /// <summary>
    /// <para>Adds an object</para>
    /// </summary>
    /// <exception cref="SpcfUnsupportedOperationException"> 
    /// if adding and object is not supported
    /// </exception>
    public abstract override bool Add (T o);

		/// <summary>
    /// <para>Adds all the objects in the collection</para>
    /// </summary>
    /// <param name="collection"> collection whose objects are to be added
    /// </param>
		/// <exception cref="SpcfUnsupportedOperationException"> 
    /// if inserting objects is not supported
    /// </exception>
    public abstract override bool AddAll (SpcfCollection<T> collection);

		/// <summary>
    /// <para>
    /// Clones a given hash set
    /// </para>
    /// </summary>
    /// <returns> 
    ///  A copy of the given hash set
    /// </returns>
    public abstract SpcfHashSet<T> Clone ();

    /// <summary>
    /// <para>
    /// Checks if a given object is present in the hash set.
    /// </para>
    /// </summary>
    /// <returns> 
    /// <para>True if the element is present </para>
    /// False otherwise
    /// </returns>
		public abstract override bool Contains (T obj);

    /// <summary>
    /// <para>
    /// Removes an object if present
    /// </para>
		/// </summary>
    /// <param name="obj">
    /// object to be removed
    /// </param>
    /// <returns> 
    /// <para>True if the specified element was removed from the hash set.</para>
    /// False otherwise
    /// </returns>
		public abstract override bool Remove (T obj);
    #endregion
  }
}
