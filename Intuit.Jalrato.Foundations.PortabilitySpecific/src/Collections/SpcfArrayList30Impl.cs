/*
 * Forwards SpcfArrayList<T> operations to an inner IList<T>, by default the List-derived
 * SpcfInternalListImpl, and turns .NET exceptions such as ArgumentOutOfRangeException and
 * NotSupportedException into the matching Spcf exceptions. Add, insert, set, remove and clear
 * calls run on the inner list first and then raise CollectionChanged with the matching action,
 * followed by PropertyChanged with a descriptive sentence. AddAll works differently: it builds the
 * result on a clone and raises a single Reset. Clone reaches the inner list's own Clone method by
 * reflection, so AddAll also works only when the inner list has such a method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;



using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;



namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    [Serializable]
    public class SpcfArrayList30Impl<T> : SpcfArrayList<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Both handler fields are NonSerialized, so a deserialized list starts with no
        /// subscribers. The event accessors below use MethodImplOptions.Synchronized, which locks
        /// on this instance while a handler is added or removed.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propChanged;
        [NonSerialized]
        private NotifyCollectionChangedEventHandler colChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { propChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { propChanged -= value; }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { colChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { colChanged -= value; }
        }

        //Third party list implementation
        protected IList<T> mThirdPartyList;

        /// <summary>
        /// A negative capacity makes the List constructor throw ArgumentOutOfRangeException, which
        /// is rethrown as SpcfIllegalArgumentException.
        /// </summary>
        public SpcfArrayList30Impl(int initialCapacity)
        {
            try
            {
                mThirdPartyList = new SpcfInternalListImpl<T>(initialCapacity);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public SpcfArrayList30Impl(int initialCapacity, SpcfClass typeParam)
        {
            try
            {
                // Records the single type parameter in the inherited mTypeParameters array before
                // the inner list is created.
                mTypeParameters = new SpcfClass[] { typeParam };
                mThirdPartyList = new SpcfInternalListImpl<T>(initialCapacity);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        public SpcfArrayList30Impl()
        {
            // With no capacity given, the inner list starts with room for 10 elements.
            mThirdPartyList = new SpcfInternalListImpl<T>(10);
        }

        public SpcfArrayList30Impl(SpcfClass typeParam)
        {
            mTypeParameters = new SpcfClass[] { typeParam };
            mThirdPartyList = new SpcfInternalListImpl<T>(10);
        }

        public SpcfArrayList30Impl(IList<T> thirdPartyList)
        {
            SpcfParamValidator.CheckIsNotNull(thirdPartyList, "thirdPartyList");
            // The given list is stored by reference, not copied, so changes made to it directly
            // show through this wrapper but raise no events.
            mThirdPartyList = thirdPartyList;
        }

        /// <summary>
        /// Returns the live inner list; changes made through it bypass CollectionChanged and
        /// PropertyChanged.
        /// </summary>
        public IList<T> ToSpecific()
        {
            return mThirdPartyList;
        }

        public IList<T> Specific
        {
            get { return mThirdPartyList; }
        }

        /// <summary>
        /// Passes a whole sentence, not a property name, as PropertyChangedEventArgs.PropertyName;
        /// for example, RemoveAt(3) sends "The old element at position 3 is removed.".
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (propChanged != null)
            {
                propChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Inserts before the element at index, and an index equal to Size appends. An index below
        /// 0 or above Size throws ArgumentOutOfRangeException, which becomes
        /// SpcfIndexOutOfBoundsException before any event is raised; a read-only inner list's
        /// NotSupportedException becomes SpcfUnsupportedOperationException.
        /// </summary>
        public override void Add(int index, T obj)
        {
            try
            {
                mThirdPartyList.Insert(index, obj);
                if (colChanged != null)
                {
                    colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, obj, index));
                }
                NotifyPropertyChanged("The position " + index + " is replaced.");
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
        }

        /// <summary>
        /// Appends every element to a clone and only afterwards makes the clone's list the inner
        /// list, so an exception partway through leaves this list's contents untouched. One Reset
        /// notification is raised when at least one element went in, and no PropertyChanged is
        /// raised.
        /// </summary>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            bool modified = false;
            SpcfParamValidator.CheckIsNotNull(collection, "collection");
            try
            {
                // The cast holds because Clone either returns a SpcfArrayListImpl<T> or throws.
                SpcfArrayListImpl<T> arrayList = (SpcfArrayListImpl<T>)Clone();
                ISpcfIterator<T> iterator = collection.Iterator;
                SpcfParamValidator.CheckIsNotNull(iterator, "list iterator");
                while (iterator.HasNext())
                {
                    if (arrayList.Add(iterator.Next()))
                    {
                        modified = true;
                    }
                }
                mThirdPartyList = arrayList.ToSpecific();
                if (modified && colChanged != null)
                {
                    colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
            catch (NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (NullReferenceException e)
            {
                throw new SpcfNullPointerException(e);
            }
            return modified;
        }

        /// <summary>
        /// Calls a method named Clone on the inner list's runtime type by reflection, so it works
        /// for SpcfInternalListImpl and for any supplied list type that has such a method. A
        /// missing method, a TargetException or an ambiguous match becomes
        /// SpcfUnsupportedOperationException, and a result that is not an IList&lt;T&gt; becomes
        /// SpcfClassCastException. The copy is wrapped in SpcfArrayListImpl&lt;T&gt;, not in this
        /// class.
        /// </summary>
        public override SpcfArrayList<T> Clone()
        {
            IList<T> obj;
            try
            {
                /*Here is a trick without modifying the generic framework code.*/
                obj = (IList<T>)mThirdPartyList.GetType().InvokeMember("Clone",
                    BindingFlags.InvokeMethod,
                    null, mThirdPartyList, new Object[0]);
            }
            catch (MissingMethodException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (TargetException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (AmbiguousMatchException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (InvalidCastException e)
            {
                throw new SpcfClassCastException(e);
            }
            return new SpcfArrayListImpl<T>(obj);
        }

        /// <summary>
        /// An index outside 0..Size-1 makes the indexer throw ArgumentOutOfRangeException, which is
        /// rethrown as SpcfIndexOutOfBoundsException.
        /// </summary>
        public override T GetItem(int index)
        {
            T obj = default(T);
            try
            {
                obj = mThirdPartyList[index];
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
            return obj;
        }

        public override bool Contains(T obj)
        {
            return mThirdPartyList.Contains(obj);
        }

        /// <summary>
        /// Returns -1 when the item is absent, as IList&lt;T&gt;.IndexOf does.
        /// </summary>
        public override int IndexOf(T obj)
        {
            return mThirdPartyList.IndexOf(obj);
        }

        public override void RemoveAt(int index)
        {
            try
            {
                // Reads the element first so the Remove event can carry it. For a bad index this
                // read throws before anything changes.
                Object oldObject = mThirdPartyList[index];
                mThirdPartyList.RemoveAt(index);
                if (colChanged != null)
                    colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldObject, index));
                NotifyPropertyChanged("The old element at position " + index + " is removed.");
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        public override void SetItem(int index, T obj)
        {
            try
            {
                // Keeps the old element so the Replace event can report both the new and the old
                // item; that event carries no index.
                Object oldObject = mThirdPartyList[index];
                mThirdPartyList[index] = obj;
                if (colChanged != null)
                {
                    colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, obj, oldObject));
                }
                // A null item leaves objInfo null, which concatenates as an empty string, so
                // SetItem(2, null) reports "The position 2 is replaced by .".
                string objInfo = obj == null ? null : obj.ToString();
                NotifyPropertyChanged("The position " + index + " is replaced by " + objInfo + ".");
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new SpcfIndexOutOfBoundsException(e);
            }
        }

        public override bool Add(T obj)
        {
            bool hasBeenAdded = false;
            // IList<T>.Add returns nothing, so success is read from the count: 4 before and 5
            // after gives true.
            int preCount = mThirdPartyList.Count;
            mThirdPartyList.Add(obj);
            hasBeenAdded = mThirdPartyList.Count > preCount;
            if (colChanged != null)
            {
                colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, obj));
            }
            NotifyPropertyChanged("An object is added.");
            return hasBeenAdded;
        }

        public override void Clear()
        {
            mThirdPartyList.Clear();
            if (colChanged != null)
            {
                // Reset carries no items, so listeners must re-read the whole list.
                colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
            NotifyPropertyChanged("The collection is cleared.");
        }

        public override bool Remove(T obj)
        {
            // The position is taken before removal because the item is gone afterwards. For an
            // absent item IndexOf gives -1 and Remove returns false.
            int index = mThirdPartyList.IndexOf(obj);
            bool isRemoved = mThirdPartyList.Remove(obj);
            if (colChanged != null)
            {
                colChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, obj, index));
            }
            if (obj != null)
            {
                NotifyPropertyChanged("The element " + obj.ToString() + " is removed.");
            }
            else
            {
                NotifyPropertyChanged("The element null is removed.");
            }
            return isRemoved;
        }

        public override int Size
        {
            get { return mThirdPartyList.Count; }
        }

        public override ISpcfIterator<T> Iterator
        {
            // Wraps the inner list's live enumerator. With a List-based inner list, changing the
            // list during iteration makes the enumerator throw InvalidOperationException.
            get { return new SpcfIteratorImpl<T>(mThirdPartyList.GetEnumerator()); }
        }

        public override object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray(this);
        }

        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        /// <summary>
        /// The default inner list: a List&lt;S&gt; that also implements ICloneable, so the
        /// reflective call in Clone finds a Clone method on it.
        /// </summary>
        [Serializable]
        internal class SpcfInternalListImpl<S> : List<S>, ICloneable
        {
            internal SpcfInternalListImpl()
            {

            }

            internal SpcfInternalListImpl(int initialCapacity)
                : base(initialCapacity)
            {

            }

            internal SpcfInternalListImpl(IEnumerable<S> e)
                : base(e)
            {

            }

            /// <summary>
            /// Throws only when the list holds exactly one element, S is a reference type, and that
            /// element is null. For value types and for any other count it does nothing.
            /// </summary>
            private void CheckAndThrowForOneItemNullCompare()
            {
                if (this.Count == 1)
                {
                    if (!typeof(S).IsValueType)
                    {
                        if (this[0] == null)
                        {
                            throw new SpcfUnsupportedOperationException("Null compare is not supported in portable sort/searching collection methods.");
                        }
                    }
                }
            }

            /*These methods are overriden to support portable method*/
            new public int BinarySearch(S item)
            {
                // Declared with new, so this method replaces List<S>.BinarySearch only when the
                // caller's static type is SpcfInternalListImpl; calls through IList<T> or List<S>
                // never reach it. Like any binary search, it needs the list already sorted in the
                // order of the decorator comparer.
                CheckAndThrowForOneItemNullCompare();

                return base.BinarySearch(item,
                    new SpcfNullCheckComparatorDecorator<S>());
            }

            /// <summary>
            /// Also hides the inherited Sort and sorts with the same decorator comparer, but skips
            /// the one-null-element check that BinarySearch makes.
            /// </summary>
            new public void Sort()
            {
                base.Sort(new SpcfNullCheckComparatorDecorator<S>());
            }

            /// <summary>
            /// Copies the element references into a new list; the elements themselves are shared,
            /// not cloned.
            /// </summary>
            public Object Clone()
            {
                return new SpcfInternalListImpl<S>(this);
            }
        }
    }
}
