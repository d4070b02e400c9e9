/*
 * Abstract base for the library's collections. Subclasses supply the primitive operations: Add,
 * Remove, Contains, Size, Iterator, Clear and ToArray. This class builds the bulk operations
 * AddArray, RemoveAll, RetainAll, ContainsAll and IsEmpty only from those primitives, so they work
 * for any subclass. It also stores type parameters to satisfy ISpcfParameterizedType. Iteration
 * and ToString come from SpcfCollectionIterable.
 */
using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    
[System.Serializable]
public abstract class SpcfCollection<T> : SpcfCollectionIterable<T>, ISpcfParameterizedType
{
    private const long serialVersionUID = 6250160947165134016L;
    /// <summary>
    /// Type parameters held for TypeParams. They are stored and returned as the same array
    /// reference, with no copy made in either direction.
    /// </summary>
    protected SpcfClass[] mTypeParameters;
        
    public abstract bool Add(T obj);
    /// <summary>
    /// Adds the elements in array order through the subclass's Add. The array is passed to
    /// SpcfParamValidator.CheckIsNotNull before anything is added. Returns true if at least one Add
    /// reported a change, so an empty array gives false.
    /// </summary>
    public virtual bool AddArray(T[] array)
    {
        SpcfParamValidator.CheckIsNotNull(array, "Array Argument");
        bool _result = false;
        for (int _colArrayIdx = 0; _colArrayIdx < array.Length; _colArrayIdx++)
        {
            if (Add(array[_colArrayIdx]))
                _result = true;
        }
        return _result;
    }
    public abstract bool AddAll(SpcfCollection<T> collection);		
    /// <summary>
    /// A null or empty argument returns false at once. For each element of c found here, every copy
    /// is removed, and the result is true if any element matched. An exception thrown while
    /// handling one element is caught, and the loop goes on with the next element.
    /// </summary>
    public virtual bool RemoveAll(SpcfCollection<T> c) 
    {
        if (c == null || c.Size == 0)
            return false;

        bool _result = false;
        ISpcfIterator<T> _iter = c.Iterator;
        while (_iter.HasNext())
        {
            try
            {
                T _element = _iter.Next();
                if (Contains(_element))
                {
                    // Remove is repeated while copies remain, so duplicates in this
                    // collection are all deleted.
                    Remove(_element);
                    // The loop ends as soon as Contains or Remove returns false.
                    while (Contains(_element) && Remove(_element))
                    {
                    }
                    _result = true;
                }
            }
            catch (Exception)
            {}
        }
        return _result;
    }	
    /// <summary>
    /// Keeps only the elements that c also contains. A null c returns false and changes nothing.
    /// </summary>
    public virtual bool RetainAll(SpcfCollection<T> c)
    {
        if (c == null) 
            return false;
		
        bool _result = false;
        // The doomed elements are collected in a separate list first, so this collection is not
        // changed while its own iterator is running.
        SpcfCollection<T> _toBeDeleted = SpcfFactory.Instance.CreateArrayList<T>();
        ISpcfIterator<T> _iter = Iterator;
        while (_iter.HasNext())
        {
            T _element = _iter.Next();
            if (!c.Contains(_element))
            {
                _toBeDeleted.Add(_element);
                _result = true;
            }
        }
        // RemoveAll deletes every copy of each listed element. Example: this is [a, b, a] and c is
        // [b], so the list becomes [a, a] and the result is [b]. When nothing was collected,
        // RemoveAll returns immediately on the empty list.
        RemoveAll(_toBeDeleted);
        return _result;
    }
    public abstract void Clear();		
    public abstract bool Contains(T obj);		
    /// <summary>
    /// A null c gives false and an empty c gives true. Otherwise the result is true only if
    /// Contains succeeds for every element of c. An exception from the iterator's Next is treated
    /// as false.
    /// </summary>
    public virtual bool ContainsAll(SpcfCollection<T> c)
    {
        if (c == null) 
            return false;
		
        if (c.Size == 0)
            return true;

        ISpcfIterator<T> _iter = c.Iterator;
        while (_iter.HasNext())
        {
            T _element = default(T);
            try
            {
                _element = _iter.Next();
            }
            catch (Exception)
            {
                return false;
            }

            if (!Contains(_element))
            {
                return false;
            }
        }
        return true;			
    }
    public abstract bool Remove(T obj);		
    public abstract object[] ToArray();		
    public abstract E[] ToArray<E>(E[] a);

    public abstract int Size { get; }
    /// <summary>
    /// Derived only from Size, so it stays consistent with whatever count the subclass reports.
    /// </summary>
    public virtual bool IsEmpty()
    {
            return Size == 0;
    }
    
    /// <summary>
    /// Settable by anyone holding the collection. Neither accessor does any validation.
    /// </summary>
    public virtual SpcfClass[] TypeParams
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
}
}
