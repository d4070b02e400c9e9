using System;
using System.Collections.Generic;



using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;




namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// The java.util.SortedSet class provides an ordered set that prevents duplicate 
    /// elements coexisting in the set.
    /// A SortedSet can grow when the add() method is called.
    /// The SortedSet is always made sort based on the constructor used to create the object. This can be either
    /// a default sort or; a specific comparator used to define the sort behaviour.
    /// </summary>
    /// <typeparam name="T">The object class type contained by the collection</typeparam>
    [Serializable]
    public class SpcfTreeSetImpl<T> : SpcfTreeSet<T>, ICloneable
    {
        /// <summary>
        /// This is the datastructure that holds the collection
        /// </summary>
        protected RBTree<T, object> mThirdPartyTreeSet;

        /// <summary>
        /// This creates the SpcfTreeSet and takes in comparator
        /// so that the sort criteria may be preselected.
        /// </summary>
        /// <param name="c">This is the comparator, that defines the ordering that the collection is kept in.</param>
        public SpcfTreeSetImpl(ISpcfComparator<T> c)
        {
            mThirdPartyTreeSet = new RBTree<T, object>(c);
        }

        /// <summary>
        /// This creates the SpcfTreeSet and takes defaults for the sort
        /// criteria
        /// <para />
        /// Default case: The sort criteria is preset based on the type of T
        /// T may be a a class or base type. If the type is a string or Date of
        /// some form then the sort is assumed to be in ascending order. A string
        /// will be sorted alphbetically and dates such as the SpcfCalendar will
        /// be sorted by time.
        ///
        /// In the case that the objects are a custom class type then the default
        /// sort stratagy is for ascending order based on the return in a system
        /// CompairTo() for the instance. In this case T must either implement 
        /// IComparable class.
        /// </summary>
        public SpcfTreeSetImpl()
        {
            mThirdPartyTreeSet = new RBTree<T, object>();
        }

        /// <summary>
        /// This creates the SpcfTreeSet and takes defaults for the sort
        /// criteria
        /// <para />
        /// This default contructor takes in a generic type as its parameter.
        /// </summary>
        /// <param name="typeParam">
        /// This is the type parameter that describes the current TreeSet object.
        /// </param>
        public SpcfTreeSetImpl(SpcfClass typeParam)
        {
            // The type parameter is stored next to the tree and takes no part in ordering.
            // Ordering uses the same default as the parameterless constructor.
            mTypeParameters = new SpcfClass[] { typeParam };
            mThirdPartyTreeSet = new RBTree<T, object>();
        }

        /// <summary>
        /// This creates the SpcfTreeSet around an existing tree.
        /// </summary>
        /// <param name="rbTree">This is the tree that holds the collection.</param>
        private SpcfTreeSetImpl(RBTree<T, object> rbTree)
        {
            // Clone uses this constructor to wrap a tree that has already been cloned, so the tree
            // is not copied a second time.
            SpcfParamValidator.CheckIsNotNull(rbTree, "rbTree");
            mThirdPartyTreeSet = rbTree;
        }

        /// <summary>
        /// This returns the live tree, not a copy, so changes made through it show up in this set.
        /// AddAll uses it to take over a staged copy.
        /// </summary>
        public RBTree<T, object> ToSpecific()
        {
            return mThirdPartyTreeSet;
        }

        #region SpcfCollectionIterable Overrides

        /// <summary>
        /// This method will add an instance of an element into the collection.  
        /// <pre class="code">
        /// SpcfTreeSet set = new SpcfSet(); // Just create a new group of sorted data
        /// set.Add( new SpcfDateTime() ); // Adds a new entry of type SpcfDateTime
        /// </pre>
        /// </summary>
        /// <param name="obj">This is the object added to the collection. Cannot be null</param>
        /// <returns>This method returns true - in the case that the object being added does not already exist in the collection.
        /// If the object to be added is equivalent to an entity already in the collection then false is returned, due to the unique 
        /// use of the object.</returns>
        public override bool Add(T obj)
        {
            bool ret = false;
            
            // A value type boxes to a non-null object, so only reference values, and null
            // nullables, reach the null check. A null is rejected before any comparison takes
            // place.
            if( !( (object)obj is ValueType ) ) {
                SpcfParamValidator.CheckIsNotNull(obj, "obj");
            }

            try
            {
                // Contains is checked first so that a duplicate leaves the set unchanged and
                // yields false, whatever the tree's own Add does with an equal key.
                if (!mThirdPartyTreeSet.Contains(obj))
                {
                    mThirdPartyTreeSet.Add(obj);
                    ret = true;
                }
            }
            catch (SpcfClassCastException e)
            {
                // Failures raised by the tree while it compares or inserts are reported to callers
                // as SpcfIllegalArgumentException.
                throw new SpcfIllegalArgumentException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }

            return ret;
        }
        
        /// <summary>
        /// This method will add an instance of an element into the collection.  
        /// <pre class="code">
        /// SpcfTreeSet set = new SpcfSet(); // Just create a new group of sorted data
        /// set.Add( new SpcfDateTime() ); // Adds a new entry of type SpcfDateTime
        /// </pre>
        /// </summary>
        /// <param name="collection">This is a collection of objects to be added to this collection. if any object contained in
        /// the passed parameter collection contains null elements any such null element will be ignored..</param>
        /// <returns>This method returns true - in the case that the object being added does not already exist in the collection.
        /// If the object to be added is equivalent to an entity already in the collection then false is returned, due to the unique 
        /// use of the object.</returns>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            bool added = false;
            SpcfParamValidator.CheckIsNotNull( collection, "collection" );

            try
            {
                // Elements are added to a clone, and the clone's tree replaces this set's tree
                // only after every element has gone through. An exception partway through
                // therefore leaves this set exactly as it was.
                SpcfTreeSetImpl<T> thisCopy = (SpcfTreeSetImpl<T>)this.Clone();

                ISpcfIterator<T> colIt = collection.Iterator;
                SpcfParamValidator.CheckIsNotNull( colIt, "colIt" );
                while (colIt.HasNext())
                {
                    // Every element goes through Add, so duplicates are skipped whether they match
                    // this set or an earlier element of the argument. The flag turns true as soon
                    // as one element is new.
                    if (thisCopy.Add(colIt.Next()))
                    {
                        added = true;
                    }
                }
                  
                // This java method is supposed to pereform hashcode and equals operations to check if objects
                // already eists, but actually it just compares equals value of the objects, however on a copy as
                // the comparison is partially done when adding objects... and there is also a race condition
                // so update this collection with the copy
                
                mThirdPartyTreeSet = thisCopy.ToSpecific();
                
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (NullReferenceException e)
            {
                throw new SpcfNullPointerException(e);
            }
            return added;
        }

        /// <summary>
        /// Called to clear all items from the collection.
        /// <pre class="code">
        /// SpcfTreeSet set = new SpcfSet(); // Just create a new group of sorted data
        /// set.Clear();
        /// >>>
        /// Size will now be zero.
        /// </pre>
        /// </summary>
        public override void Clear()
        {
            try
            {
                mThirdPartyTreeSet.Clear();
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);

            }
        }

        /// <summary>
        /// Called to remove an object from the collection.
        /// <pre class="code">
        /// SpcfTreeSet set = new SpcfSet(); // Just create a new group of sorted data
        /// set.Add( new SpcfDateTime() ); // Adds a new entry of type SpcfDateTime
        /// set.Remove( dt );
        /// set.Remove( dt );
        /// >>>
        /// Will return false on the second call to Remove.
        /// </pre>
        /// </summary>
        /// <param name="obj">The object to remove from the collection</param>
        /// <returns>true - the object was present and was successfully removed from the collection; false the object 
        /// was not already present in the collection.</returns>
        public override bool Remove(T obj)
        {
            if( !( (object)obj is ValueType ) ) {
                SpcfParamValidator.CheckIsNotNull(obj, "obj");
            }

            try
            {
                // Simulate the other language behavior by first determining whether this 
                // object is present in the collection..
                bool result = mThirdPartyTreeSet.Contains(obj);

                // ..then removing it ..
                if (result)
                    mThirdPartyTreeSet.Remove(obj);

                // ..then returning the state we found it in
                return result;
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (SpcfClassCastException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Provides the size of the collection
        /// </summary>
        public override int Size
        {
            get
            {
                return mThirdPartyTreeSet.Count;
            }
        }

        /// <summary>
        /// This property provides an iterator object that can be used to move through the collection.
        /// </summary>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                return new SpcfIteratorImpl<T>( mThirdPartyTreeSet.GetEnumerator() );
            }
        }

        #endregion SpcfCollectionIterable Overrides 

        #region ICloneable Members

        /// <summary>
        /// Creates and returns a copy of the collection.
        /// <para />
        /// Note: The collection returned is a copy of this collection. The type parameter will be copied too.
        /// </summary>
        /// <returns>
        /// The new object which is a clone of this collection.
        /// </returns>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// This method provides a copy of this collection. The copy will be returned.
        /// <para/>
        /// Note: The type paramter will be copied too. 
        /// </summary>
        /// <returns></returns>
        public override SpcfTreeSet<T> Clone()
        {
            // AddAll relies on this copy to stage its additions before taking them over.
            RBTree<T, object> thirdPartyCopy = (RBTree<T, object>)mThirdPartyTreeSet.Clone();
            return new SpcfTreeSetImpl<T>(thirdPartyCopy);
        }

        #endregion

        #region TreeSet overrides

        /// <summary>
        /// This method checks the existence of the object in the collection.
        /// <para /> Given a boolean - true; the object is present in the 
        /// collection - and false; the object obj is not a part of
        /// the collection.
        /// </summary>
        /// <param name="obj">This is the object that will be checked for presence in the set.</param>
        /// <returns>
        /// true - the object is present in the collection or false the object is not present in the collection.
        /// </returns>
        public override bool Contains(T obj)
        {
            try
            {
                // The null check is the same as in Add, so Contains rejects a null reference
                // instead of searching for it.
                if( !( (object)obj is ValueType ) ) {
                    SpcfParamValidator.CheckIsNotNull(obj, "obj");
                }

                return mThirdPartyTreeSet.Contains(obj);
            }
            catch (ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (SpcfClassCastException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Provides an array type collection of all the objects in the
        /// collection. The array is created and returned where the type of the array
        /// is kept as an object type. 
        /// <para />
        /// The method returns; an array that contains all the elements in this
        /// collection 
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
        /// The method returns: an array that contains all the elements in this
        /// collection within an array of the declared type.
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

        /// <summary>
        /// This method returns the element in this collection according to what
        /// the bounded collection is sorted by. if the object is sorted by date then
        /// the returned object will be the earliest date in the collection.
        /// If the object is sorted by string then the first will be the earliest
        /// string alphabetically.
        /// </summary>
        public override T First()
        {
            return (T)mThirdPartyTreeSet.Min;
        }

        /// <summary>
        /// This method returns the element in this collection according to what
        /// the bounded collection is sorted by. if the object is sorted by date then
        /// the returned object will be the latest date in the collection.
        /// If the object is sorted by string then the last will be the later
        /// string alphabetically.
        /// </summary>
        public override T Last()
        {
            return (T)mThirdPartyTreeSet.Max;
        }

        /// <summary>
        /// This method indicates the that the collection returned will be
        /// in a certain sort order and return a Comparator type for the object.
        /// </summary>
        /// <returns>The sort order (of type Comparator) for the collection that was created using it.
        /// In the case of default sorts which utilized the comparable interface, the method will return
        /// a Comparator alibi for the comparable sort type.
        /// </returns>
        public override ISpcfComparator<T> Comparator()
        {
            try
            {
                // Any failure here yields null rather than an exception, including a tree
                // comparator that is not an ISpcfComparator<T>. Callers must treat null as meaning
                // no comparator is available.
                return (ISpcfComparator<T>)mThirdPartyTreeSet.Comparator;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion TreeSet overrides 
    }
}
