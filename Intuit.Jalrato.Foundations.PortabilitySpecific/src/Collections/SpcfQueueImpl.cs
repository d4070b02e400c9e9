using System;
using System.Collections.Generic;



using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;


namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// Java collection QUEUE.
    /// 
    /// This is a queue with two primary methods exposed. 
    /// "Enqueue" - add to the back of the queue.
    /// "Dequeue" - remove from the front of the queue.
    /// </summary>
    /// <typeparam name="T">The object type contained by this collection.</typeparam>
    [Serializable]
    internal class SpcfQueueImpl<T> : SpcfQueue<T>
    {
        #region Vars

        /// <summary>
        /// This represents the "third party" collection that you are basing from. Since this 
        /// is the java library wrapper than we use the .NET library. You would place "system libs" here
        /// to access the other non-wrapper programmed libs.
        /// </summary>
        
        protected Queue<T> mThirdPartyQueue;

        #endregion Vars

        #region Constructors
        ///********************************************/
        /// <summary>
        /// Constructor.
        /// </summary>
        public SpcfQueueImpl()
        {                                                                               
            this.mThirdPartyQueue = new Queue<T>();// Build the underlying continer

        }//end Constructor


        /// <summary>
        /// Parameterized constructor taking a type parameter. Sets
        /// the internal TypeParameter reference with the value provided
        /// and calls the default constructor.
        /// </summary>
        /// <param name="typeParam">Type Parameter for this instance</param>
        public SpcfQueueImpl(SpcfClass typeParam)
        {
            // Apart from storing the type parameter, this sets up the same empty queue as the
            // default constructor.
            mTypeParameters = new SpcfClass[] { typeParam };
            mThirdPartyQueue = new Queue<T>();
        }
        #endregion Constructors

        #region Interface Methods

        #region SpcfQueue<T>
        /// <summary>
        /// Adds an element to the collection.  
        /// </summary>
        /// 
        /// <param name="o">the element to be enqueued</param>
        /// <returns>result as boolean.</returns>
        public override bool Enqueue(T o)
        {
            try
            {
                // Any exception from the underlying queue is reported as false rather than thrown.
                // Null is accepted when T is a reference type.
                mThirdPartyQueue.Enqueue(o);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Remove an element from the collection.  
        /// </summary>
        /// 
        /// <returns>result as an element of templated typpe.</returns>
        public override T Dequeue()
        {
            // On an empty queue, Queue<T>.Dequeue throws InvalidOperationException, and it passes
            // through untranslated.
            return mThirdPartyQueue.Dequeue();
        }

        /// <summary>
        /// Returns the element at the front of the queue.  
        /// </summary>
        /// 
        /// <returns>result as an element of templated typpe.</returns>
        public override T Peek()
        {
            // Peek leaves the queue unchanged. Like Dequeue, it throws InvalidOperationException
            // when the queue is empty.
            return mThirdPartyQueue.Peek();
        }
        #endregion SpcfQueue<T>


        #region SpcfCollection overrides

        /// <summary>
        /// This method checks the existence of the object in the collection.
        /// <para /> Given a boolean - true; the object is present in the 
        /// collection - and false; the object obj is not a part of
        /// the collection.
        /// </summary>
        /// <param name="obj">This is the object that will be checked for presence in the set.</param>
        /// <returns>true, if the object exists in the collection; false - if not</returns>
        public override bool Contains(T obj)
        {
            // Lookup uses the default equality comparer for T.
            return mThirdPartyQueue.Contains(obj);
        }

        /// <summary>
        /// This method removes an object from the collection
        /// </summary>
        /// <param name="obj">this is the object that will be removed from the set</param>
        /// <returns>true, if the object was deleted. If the Object was not present in the set - false will be returned</returns>
        public override bool Remove(T obj)
        {
            bool ret = false;
            // The count is captured before the loop so that each original element is dequeued
            // exactly once, even though removal shrinks the queue.
            int queueLength = mThirdPartyQueue.Count;
            // An absent element skips the full rotation.
            if (this.Contains(obj))
            {
                for (int i = 0; i < queueLength; i++)
                {
                    T o = mThirdPartyQueue.Dequeue();
                    // Only the first match is dropped. Every other element, including later equal
                    // ones, is enqueued again, so the front-to-back order is kept. For example,
                    // removing a from [a, b, a, c] gives [b, a, c] and returns true.
                    if (!ret && EqualityComparer<T>.Default.Equals(o, obj))
                        ret = true;
                    else
                        mThirdPartyQueue.Enqueue(o);
                }
            }


            return ret;
        }

        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is kept as an object. 
        /// <para />
        /// Note: The internal method indicated does not sort the elements in the collection, 
        /// it simply grabs a copy of the elements in the first available place in the collection in
        /// an array and returns it to the calling object.
        /// <para />
        /// The method returns; an array containing all of the elements in the
        /// collection in the proper order
        /// </summary>
        /// <returns>
        /// The array type collection of all the objects in the collection - of type object[]
        /// </returns>
        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray<T>(this);
        }

        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is preprogramed prior to the call..
        /// <para />
        /// This method returns; an array containing all the elements in the
        /// collection.
        /// </summary>
        /// <typeparam name="E">The object declared type that will define the array</typeparam>
        /// <param name="a">This is the array of objects that the object collection will be placed into</param>
        /// <returns>
        /// The array type collection of all the objects in the collection - of type E[]
        /// </returns>
        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        #region SpcfCollectionIterable<T>
        /// <summary>
        /// Provides the size of the collection.
        /// </summary>
        public override int Size
        {
            get
            {
                return mThirdPartyQueue.Count;
            }
        }

        /// <summary>
        /// This method provides an iterator type (Java).
        /// </summary>
        /// <returns>
        /// Returns an iterator type collection
        /// </returns>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // The underlying Queue<T> enumerator runs from front to back and fails once the
                // queue is modified.
                return new SpcfIteratorImpl<T>( mThirdPartyQueue.GetEnumerator() );
            }
        }
        #endregion SpcfCollectionIterable<T>
        #endregion SpcfCollection overrides

        #endregion	Methods

        #region First party supporting methods/ third party overrides

        public override int GetHashCode()
        {
            // Queue<T> does not override GetHashCode, so this hash is identity based. Two queues
            // with equal contents generally hash differently.
            return mThirdPartyQueue.GetHashCode();
        }

        #region Bridge method
        /// <summary>
        /// This method provides all to all specific type access to the underlying collection. 
        /// You may use this directly, however you are doing the call at your own peril!
        /// <para />
        /// It is safe within the context of an all to all call bridge only.
        /// </summary>
        /// <returns>Specific type of the internal collection. .NET collections has no common interface/base
        /// class for their collections classes so specific type is required for participation in all to all
        /// binding bridge. Default bridge methods uses the All To All programming model to call methods on the
        /// spcf collection.</returns>
        public Queue<T> ToSpecific()
        {
            // This returns the live queue, not a copy, so changes made through it show up in this
            // collection.
            return mThirdPartyQueue;
        }
        #endregion Bridge method
        #endregion First party supporting methods/ third party overrides
    }//end SpcfQueueImpl
}
