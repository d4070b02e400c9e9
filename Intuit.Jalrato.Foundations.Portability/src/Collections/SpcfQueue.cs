using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
  /// <summary>
  ///   <para>Represents as JalratoQueue to hold object of the same type with the given limit</para>
  /// </summary>
  /// <remarks>
  ///   <para>JalratoQueue holds objects in a first in first out order.</para>
  /// </remarks>
  [Serializable]
  public abstract class SpcfQueue<T> : SpcfCollection<T>, ISpcfQueue
  {
    /// <summary>GUID for this class used for serialization</summary>
    private const long serialVersionUID = - 6873565150509268255L;

    /// <summary>
    /// The multiplier for the ordered hash in GetHashCode.
    /// </summary>
    private const int HashConst = 31;

    /// <summary>
    /// <para>
		/// Create an instance of JalratoQueue with the given capacity</para>
    /// </summary>
		public static SpcfQueue<S> CreateInstance<S> ()
    {
      // The concrete queue comes from the platform factory.
      return SpcfFactory.Instance.CreateQueue<S> ();
    }

    /// <exclude/>
		/// <summary>
    /// Create an instance of JalratoQueue with the given capacity
    /// </summary>
    public static SpcfQueue<S> CreateInstance<S> (SpcfClass typeParam)
    {
      // Passes the element type to the platform so it is known at run time.
      return SpcfFactory.Instance.CreateQueue<S> (typeParam);
    }

    #region Adapter implementation of the ISpcfCollection

    /// <summary>
    /// <para>
    /// Adds an element to the end of this JalratoQueue.
    /// </para>
    /// </summary>
    /// <param name="obj">
    /// <para>
    /// Element to add to this JalratoQueue. (Passing null will result in
    /// JalratoQueueFullException)
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// True if the element was successfully added to the end of this JalratoQueue,
    /// null otherwise
    /// </para>
    /// </returns>
    /// <exception cref="SpcfIllegalArgumentException">
    /// Throws an exception if null is pushed
    /// </exception>
    /// <exception cref="SpcfQueueFullException">
    /// Throws an exception if the object 'obj' is null
    /// </exception>
    /// <exception cref="SpcfIllegalStateException">If there is no space for this element</exception>
    /// <seealso cref="SpcfQueue.Enqueue(T o)"/>
    /// <seealso cref="SpcfQueue.Add(T obj)"/>
    /// <seealso cref="SpcfQueue.Add(SpcfObject obj)"/>
    public override bool Add (T obj)
    {
      // Add and Enqueue are the same operation, so each queue only has to implement Enqueue.
      return Enqueue (obj);
    }

		/// <summary>
    /// <para>
    /// Adds all the elements in 'collection' to this JalratoQueue.
    /// </para>
    /// </summary>
    /// <param name="collection">
    /// <para>
    /// Collection of elements to be queued
    /// </para>
    /// </param>
    /// <returns>
    /// <para>
    /// True if the elements were successfully added to the end of this JalratoQueue,
    /// null otherwise
    /// </para>
    /// </returns>
    /// <exception cref="SpcfIllegalArgumentException">If 'collection' is null</exception>
    /// <seealso cref="SpcfQueue.Enqueue(T o)"/>
    /// <seealso cref="SpcfQueue.Add(T obj)"/>
    /// <seealso cref="SpcfQueue.Add(SpcfObject obj)"/>
    /// <seealso cref="SpcfQueue.AddAll(JalratoCollection collection)"/>
    public override bool AddAll (SpcfCollection<T> collection)
    {
      // A null collection throws here, on the first use of it.
      ISpcfIterator<T> iter = collection.Iterator;
      // The elements are added in iteration order, and their FIFO order is kept.
      while (iter.HasNext ())
      {
				// The results of Enqueue are not looked at, and elements added before an exception
				// stay in the queue.
				Enqueue (iter.Next ());
      }
      // Returns true whenever no exception was thrown.
      return true;
    }

    /// <summary>
    ///   <para>Removes all of the elements from this SpcfQueue.</para>
    /// </summary>
		public override void Clear ()
    {
      // The size is read once, so the loop runs exactly that many times while the queue shrinks.
      int count = Size;
      for (int i = 0; i < count; i ++)
      {
        // Empties the queue by dequeuing, so an implementation only has to provide Dequeue.
        Dequeue ();
      }
    }

    #endregion



		#region Abstract implemenatation

    /// <summary>
    ///   <para>Gets the size of the JalratoQueue</para>
    /// </summary>
    public abstract override int Size
    {
      // Each platform supplies the getter.
      get;
    }


    /// <summary>
    ///   <para>Converts this JalratoQueue to a single dimension array of System.Object</para>
    /// </summary>
    /// <returns>
    ///   <para>Array of Object ( containing every element in this Queue )</para>
    /// </returns>
    /// <remarks>
    ///  <para> It is the caller's responsibility to typecast the receiving single dimension</para>
    ///   <para> array of objects to this JalratoQueue's element type.</para>
    /// </remarks>
    /// <seealso cref="SpcfQueue.ToArray(T[] array)"/>
    public abstract override object[] ToArray ();


    /// <summary>
    /// <para>
    /// Adds an element to the tail of this JalratoQueue.
    /// </para>
    /// </summary>
    /// <param name="o">
    /// <para>
    /// Element to add to this JalratoQueue.
    /// </para>
    /// </param>
    /// <returns>
    /// <para>True if the element was successfully pushed onto this JalratoQueue,
    /// null otherwise
    /// </para>
    /// </returns>
    /// <exception cref="SpcfIllegalStateException">
    ///    If there is no space for this element
    ///    </exception>
    public abstract bool Enqueue (T o);

    /// <summary>
    /// <para>
    /// Removes the head object from this JalratoQueue and returns it.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>
    /// The head element in this JalratoQueue.
    /// </para>
    /// </returns>
    /// <exception cref="SpcfNoSuchElementException">
    /// If this JalratoQueue is empty.
    /// </exception>
    public abstract T Dequeue ();

    /// <summary>
    /// <para>
    /// Returns the head object of this JalratoQueue without removing it.
    /// </para>
    /// </summary>
    /// <returns>
    /// <para>
    /// The head element in this JalratoQueue
    /// </para>
    /// </returns>
    /// <exception cref="SpcfNoSuchElementException">
    /// If this JalratoQueue is empty.
    /// </exception>
    public abstract T Peek ();
    #endregion

    #region Constructors



    /// <summary>
    /// Public, so each platform can subclass it.
    /// </summary>
    public SpcfQueue ()
		{
   }



    /// <summary>
    /// Adds an element to the end of this JalratoQueue.
    /// Useful for inserting JalratoObjects into non-template Queues.
    /// </summary>
    /// <param name="o">
    /// Element to add to this JalratoQueue.
    /// </param>
    /// <returns>
    /// true object was successfully added to the end of this JalratoQueue,
    /// false otherwise.
    /// </returns>
		public virtual bool EnqueueObject (Object o)
    {
      // The cast from object to T happens here, on a queue of any element type.
      try
      {
        // A wrong type throws here and is turned into false below.
        // Exceptions from Enqueue itself are also turned into false.
        return Enqueue ((T) o);
      }
      catch (Exception e)
      {
        // The exception is dropped; the caller sees only false.
        e.ToString();
        // Any failure becomes false.
        return false;
      }
    }

    /// <summary>
    ///   <para>Removes the head object from this JalratoQueue and returns it</para>
    /// </summary>
    public virtual Object DequeueObject ()
    {
      // The head element, returned as an object.
      return Dequeue ();
    }

    /// <summary>
    /// Returns the head object of this JalratoQueue without removing it.
    /// </summary>
    /// <returns>
    /// The head element in this JalratoQueue
    /// </returns>
    /// <exception cref="SpcfNoSuchElementException">
    /// If this JalratoQueue is empty.
    /// </exception>
    public virtual Object PeekObject ()
    {
      // The head element, returned as an object without removing it.
      return Peek ();
    }

    /// <summary>
    ///   <para>Compares a given object against this JalratoQueue to see if all elements
    ///   in this JalratoQueue are identical to the ones in the given one.</para>
    /// </summary>
    /// <param name="o">
    ///   <para>An object to be compared with this SpcfQueue</para>
    /// </param>
    /// <returns>
    ///   <para>true if the two objects are identical</para>
    ///   <para>false otherwise.</para>
    /// </returns>
    /// <remarks>
    /// Element comparison is made based on the 'Equals' method of individual objects.
    /// </remarks>
    public override bool Equals (Object o)
    {
      // The same reference is always equal.
      if (this == o) return true;

      // The is test already rules out null and other types, so the cast below does not fail.
      if (! (o is ISpcfQueue)) return false;
      // Holds the other queue once the type is confirmed.
      ISpcfQueue another = null;

      //see if it's other queue type
      try
      {
        // Cannot fail once the is test has passed.
        another = (ISpcfQueue) o;
      }
      catch (InvalidCastException e)
      {
				// The exception is dropped.
				e.ToString();
				// A failed cast means the two are not equal.
				return false;
      }

      // Differing sizes end the check before any array is copied.
      if (Size != another.Size) return false;

      // The elements are compared position by position in array order, so two queues holding the
      // same items in a different order are not equal.
      Object[] elements = ToArray ();
      // The other queue's elements, in the same order.
      Object[] thatElements = another.ToArray ();

      //compare individual elements
      for (int i = 0; i < Size; ++ i)
      {
        try
        {
          // An element that does not cast to T makes the queues unequal, through the catch below,
          // rather than throwing.
          T element = (T) elements[i];
          // The other element, cast the same way.
          T thatElement = (T) thatElements[i];
          // A null element here throws, and the catch below makes that false.
          if (! element.Equals (thatElement)) return false;
        }
        catch (Exception e)
        {
					// The exception is dropped.
					e.ToString();
					// Any failure counts as not equal.
					return false;
        }
      }
      // Every element matched.
      return true; //everting checks out
    }

    /// <summary>
    ///   <para>Gets hash code of JalratoQueue</para>
    /// </summary>
    /// <returns>
    ///   <para>Returns the hashcode for a given element.</para>
    /// </returns>
    public override int GetHashCode ()
    {
      // An empty queue hashes to 0.
      int code = 0;

      // Uses the same order as Equals, so equal queues get equal hashes.
      Object[] elements = ToArray ();

      for (int i = 0; i < elements.Length; ++ i)
      {
        // Multiply by 31, then add, in order: elements with hashes 1 and 2 give 1*31+2 = 33. A
        // null element makes this throw, and overflow wraps around without error.
        code = code * HashConst + elements[i].GetHashCode ();
      }
      // The running code after the last element.
      return code;
    }
    #endregion
  }
	/// <summary>
	/// Never used at run time.
	/// </summary>
	internal class NamespaceDoc
	{
	}
}
