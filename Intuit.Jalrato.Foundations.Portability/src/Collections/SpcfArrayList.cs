using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;


namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <exclude/>
	/// <summary>Jalrato Portability Wrapper implementation of the ADT class ArrayList</summary>
	/// <remarks>
	/// This class created a wrapper around the corresponding 'ArrayList' ADT in target 
	/// platforms like Java.
	/// </remarks>
	[Serializable]
	public abstract class SpcfArrayList<T> : SpcfList<T>, ISpcfCloneable<SpcfArrayList<T>>
	{
	  /// <summary>
		/// Generated serial version UID
	  /// </summary>
    private const long serialVersionUID = -9107299750687549153L;

    #region Constructors

    /// <summary>
    /// Creates and returns a default SpcfArrayList
    /// </summary>
    public static SpcfArrayList<S> CreateInstance<S> ()
    {
      // The concrete list comes from the platform factory.
      return SpcfFactory.Instance.CreateArrayList<S> ();
    }

    /// <summary>
    /// Creates a list of this class's own element type, as in SpcfArrayList&lt;X&gt;.CreateInstance().
    /// </summary>
    public static SpcfArrayList<T> CreateInstance ()
    {
      return SpcfFactory.Instance.CreateArrayList<T> ();
    }

    /// <summary>
    /// Creates and returns a default SpcfArrayList, given a type parameter
    /// </summary>
		/// <param name="typeParam"> 
    /// The type of the elements which will be stored in the list 
    /// </param>
    public static SpcfArrayList<S> CreateInstance<S> (SpcfClass typeParam)
    {
			// Passes the element type to the platform so it is known at run time.
			return SpcfFactory.Instance.CreateArrayList<S> (typeParam);
    }

    /// <summary>
    /// Creates and returns a SpcfArrayList, given an initial capacity
    /// </summary>
    /// <param name="initialCapacity"> 
		/// The initial capacity of the list 
    /// </param>
    public static SpcfArrayList<S> CreateInstance<S> (int initialCapacity)
    {
			// The capacity is passed on unchecked.
			return SpcfFactory.Instance.CreateArrayList<S> (initialCapacity);
    }

    /// <summary>
    /// Creates and returns a SpcfArrayList, given an initial capacity and type parameter
    /// </summary>
		/// <param name="initialCapacity"> 
    /// The initial capacity of the list 
    /// </param>
		/// <param name="typeParam"> 
    /// The type of the elements which will be stored in the list 
    /// </param>
    public static SpcfArrayList<S> CreateInstance<S> (int initialCapacity, SpcfClass typeParam)
    {
			// The capacity is passed on unchecked, together with the element type.
			return SpcfFactory.Instance.CreateArrayList<S> (initialCapacity ,typeParam);
    }

    #endregion




    #region Abstract Implementation  Methods

    /// <summary>
    /// <para>
    /// Clones a given ArrayList.
    /// </para>
    /// </summary>
    /// <returns> 
    ///  A copy of the given ArrayList
    /// </returns>
    public abstract SpcfArrayList<T> Clone ();

    #endregion
  }
}
